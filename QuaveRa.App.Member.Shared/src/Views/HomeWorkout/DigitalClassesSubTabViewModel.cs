/*
 * Builds the list of workout category tiles for a sub-tab and routes tile taps to the classes
 * page. Initialization starts a background load that fetches categories from the video service. It
 * then puts optional New, Popular and Signature tiles, each gated by a feature switch, ahead of
 * them and publishes the result to WorkoutCategories. Each time the tab becomes active, the
 * new-content flags are re-fetched, but only once that list exists. Tapping a tile passes its Id
 * to SelectCategoryAsync, which picks the navigation parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.Video;
using QuaveRa.App.Member.Shared.Resources.Metadata;
using QuaveRa.App.Member.Shared.Services.DigitalClasses;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Views.DigitalClasses;

namespace QuaveRa.App.Member.Shared.Views.HomeWorkout
{
    /// <summary>
    ///     Digital classes tab.
    /// </summary>
    [ResourceClass(Category = "HomeWorkoutText")]
    public class DigitalClassesSubTabViewModel : SubTabViewModel
    {
        /// <summary>
        /// These ids serve both as tile Ids and as switch cases in SelectCategoryAsync, so a
        /// fetched category sharing one of them would open the fixed page instead of the default
        /// branch.
        /// </summary>
        const string SignatureClassesId = "Signature Classes";
        const string NewClassesId = "New Classes";
        const string PopularClassesId = "Popular Classes";

        readonly IVideoService _workoutService;
        readonly IResourceMetadataService _resourceMetadataCache;

        ICommand selectCategoryCommand;
        List<CategoryDataUI> workoutCategories;

        public ICommand SelectCategoryCommand
        {
            get { return selectCategoryCommand; }
            private set
            {
                if (Equals(selectCategoryCommand, value)) { return; }
                selectCategoryCommand = value;
                OnPropertyChanged(nameof(SelectCategoryCommand));
            }
        }

        public List<CategoryDataUI> WorkoutCategories
        {
            get { return workoutCategories; }
            set
            {
                // List does not override Equals, so this compares references: changing the current
                // list in place raises no notification, and a new instance must be assigned.
                if (Equals(WorkoutCategories, value)) { return; }
                workoutCategories = value;
                OnPropertyChanged(nameof(WorkoutCategories));
            }
        }

        [ResourceString]
        readonly string _signatureClassesTitle;
        [ResourceString]
        readonly string _newClassesTitle;
        [ResourceString]
        readonly string _popularClassesTitle;

        public DigitalClassesSubTabViewModel(IViewModelBaseServices baseViewModelServices,
            IVideoService workoutService,
            IResourceMetadataService resourceMetadataCache)
            : base(baseViewModelServices)
        {
            _workoutService = workoutService;
            _resourceMetadataCache = resourceMetadataCache;
            // The command parameter is expected to be a category Id string; anything else is
            // ignored by SelectCategoryAsync.
            SelectCategoryCommand = HandledByPrismAsync<object>(SelectCategoryAsync);
            FeatureSwitchValue = FeatureSwitchProvider.Training.DigitalClasses.ShowSubTab;
        }

        public override Task OnInitializeAsync(INavigationParameters parameters)
        {
            // Returns at once without waiting for the load, so WorkoutCategories stays null until
            // RefreshDataAsync finishes.
            FireAndForgetStatusHelper.Run(ExecuteAsNewTaskAsync(RefreshDataAsync));
            return Task.CompletedTask;
        }

        async Task RefreshDataAsync()
        {
            // The returned list is modified in place below and then published as is.
            var categories = await _workoutService.GetHomeWorkoutCategoriesAsync();

            if (FeatureSwitchProvider.Training.DigitalClasses.ShowSignatureCategory)
            {
                // HasNewContent needs a second service call that loads every class workout, and it
                // is true if any one is marked new.
                var signatureClassesCategory = new CategoryDataUI
                {
                    Id = SignatureClassesId,
                    DisplayOrder = 1,
                    DefaultImageUrl = _resourceMetadataCache.Metadata.SignatureClasses.HeroImageUrl,
                    DisplayName = _signatureClassesTitle,
                    HasNewContent = (await _workoutService.GetClassWorkoutsAsync()).Any(v => v.IsNew)
                };
                // Each optional tile is inserted at index 0, so later inserts go in front of
                // earlier ones.
                categories.Insert(0, signatureClassesCategory);
            }

            if (FeatureSwitchProvider.Training.DigitalClasses.ShowPopularCategory)
            {
                var popularClassesCategory = new CategoryDataUI
                {
                    Id = PopularClassesId,
                    DisplayOrder = 2,
                    IsUpdatedWeekly = false,
                    DefaultImageUrl = _resourceMetadataCache.Metadata.PopularClasses?.HeroImageUrl,
                    DisplayName = _popularClassesTitle
                };
                categories.Insert(0, popularClassesCategory);
            }

            if (FeatureSwitchProvider.Training.DigitalClasses.ShowNewCategory)
            {
                var newClassesCategory = new CategoryDataUI
                {
                    Id = NewClassesId,
                    DisplayOrder = 3,
                    IsUpdatedWeekly = true,
                    DefaultImageUrl = _resourceMetadataCache.Metadata.NewClasses?.HeroImageUrl,
                    DisplayName = _newClassesTitle
                };
                // With all three switches on and fetched [A, B], the final order is [New, Popular,
                // Signature, A, B], the reverse of the DisplayOrder values 3, 2, 1.
                categories.Insert(0, newClassesCategory);
            }

            WorkoutCategories = categories;
        }

        protected override async Task OnIsActiveChangedAsync()
        {
            if (IsActive)
            {
                // Not awaited, so the base handler runs without waiting for the flag refresh.
                FireAndForgetStatusHelper.Run(UpdateNewContentFlagAsync());
            }
            await base.OnIsActiveChangedAsync();
        }

        Task UpdateNewContentFlagAsync()
        {
            return ExecuteAsNewTaskAsync(async () =>
            {
                // Skips the refresh if the tab is activated before the first load has filled the
                // list, or if the list is empty.
                if (WorkoutCategories?.Any() == true)
                {
                    var results = await _workoutService.GetHomeWorkoutCategoriesAsync();
                    foreach (var category in results)
                    {
                        // Only tiles whose Id matches a fetched category and whose flag differs
                        // are touched. The inserted fixed tiles match only if the service returns
                        // the same Id.
                        var update = WorkoutCategories.FirstOrDefault(c => c.Id == category.Id && c.HasNewContent != category.HasNewContent);
                        if (update != null)
                        {
                            // Updates the existing object in place. The list is not replaced, so
                            // no WorkoutCategories change notification fires.
                            update.HasNewContent = category.HasNewContent;
                        }
                    }
                }
            });
        }

        Task NavigateToClassVideoPage(ClassVideosPageType type)
        {
            var url = nameof(DigitalClassesPage);
            var navParams = new NavigationParameters();
            // The page type is sent under the key "ActivityType", while the default branch below
            // uses "Category" instead.
            navParams.Add("ActivityType", type);
            return OnNavigateRequest(url, navParams);
        }

        async Task SelectCategoryAsync(object obj)
        {
            var categoryId = obj as string;
            // A null or non-string parameter ends the call without navigating.
            if (categoryId == null) { return; }
            switch (categoryId)
            {
                case SignatureClassesId:
                    await NavigateToClassVideoPage(ClassVideosPageType.Signature);
                    break;
                case NewClassesId:
                    await NavigateToClassVideoPage(ClassVideosPageType.New);
                    break;
                case PopularClassesId:
                    await NavigateToClassVideoPage(ClassVideosPageType.Popular);
                    break;
                default:
                    var navParams = new NavigationParameters();
                    // Passes the matching tile object, or null when no Id matches, and both cases
                    // navigate to the same page.
                    navParams.Add("Category", WorkoutCategories.FirstOrDefault(w => w.Id == categoryId));
                    const string url = nameof(DigitalClassesPage);
                    await OnNavigateRequest(url, navParams);
                    break;
            }
        }
    }
}
