/*
 * Builds three category list items that all share one select command, each passing its own
 * FeedbackCategory as the command parameter. Selecting an item pushes FeedbackPage with that
 * category. The Facebook and Twitter buttons hand off to the social media service. Every command
 * runs through the base class, so it is tracked and its errors reach the app's error handler. On
 * return with "feedbackSent", the page navigates back itself.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Navigation;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Models.ListItems;
using QuaveRa.App.Member.Shared.Services.Feedback;

namespace QuaveRa.App.Member.Shared.Views.Member.Feedback
{
    /// <summary>
    /// "Give us feedback": the member picks what the feedback is about (overall experience, home
    /// workouts or training plans) and goes on to the feedback form, or chats with us through
    /// Messenger/Facebook or Twitter. Once feedback has been sent the form comes back here with
    /// "feedbackSent", and this page closes too.
    /// </summary>
    [ResourceClass(Category = "FeedbackCategoryPageText")]
    public class FeedbackCategoryPageViewModel : ViewModelBase
    {
        private readonly ISocialMediaFeedbackService _socialMediaFeedbackService;

        [ResourceString]
        public override string PageTitle { get; set; }

        /// <summary>
        /// The base constructor resolves these fields from the "FeedbackCategoryPageText" category
        /// after their null initializers have run, so they hold the translated titles by the time
        /// the list below is built.
        /// </summary>
        [ResourceString]
        private readonly string _overallExperienceCategory = null;
        [ResourceString]
        private readonly string _homeWorkoutsCategory = null;
        [ResourceString]
        private readonly string _trainingPlansCategory = null;

        public FeedbackCategoryPageViewModel(
            ISocialMediaFeedbackService socialMediaFeedbackService,
            IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            _socialMediaFeedbackService = socialMediaFeedbackService;

            // This must be assigned before Categories is built, because CreateCategory copies the
            // command's current value into each item; built earlier, every item would get a null
            // MainCommand.
            SelectCategoryCommand = this.HandledByPrismAsync<FeedbackCategory>(SelectCategoryAsync);
            FacebookCommand = HandledByPrismAsync(() => _socialMediaFeedbackService.InitiateChatWithQuaveRaViaFacebookAsync());
            TwitterCommand = HandledByPrismAsync(() => _socialMediaFeedbackService.InitiateChatWithQuaveRaViaTwitterAsync());
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            // The hardware back button does the same as the back command.
            OnHardwareBackButton = BackCommand;

            // Both flags are read once, here, and the properties have no setters, so a later
            // change on the device or in the feature switches does not reach this page.
            IsMessengerEnabled = _socialMediaFeedbackService.IsMessengerInstalled;
            IsFacebookFeatureSwitchEnabled = FeatureSwitchProvider.SocialMedia.Facebook.ShowButton;

            Categories = new List<CommandListItem>
            {
                CreateCategory(_overallExperienceCategory, FeedbackCategory.OverallExperience),
                CreateCategory(_homeWorkoutsCategory, FeedbackCategory.Workouts),
                CreateCategory(_trainingPlansCategory, FeedbackCategory.TrainingPlans)
            };
            // Flags the third and last item, index 2, as the end of its group.
            Categories[Categories.Count - 1].IsLastGroupItem = true;
        }

        public IList<CommandListItem> Categories { get; }

        public ICommand SelectCategoryCommand { get; }

        public ICommand FacebookCommand { get; }

        public ICommand TwitterCommand { get; }

        public bool IsMessengerEnabled { get; }

        public bool IsFacebookFeatureSwitchEnabled { get; }

        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            await base.OnNavigatedToAsync(parameters);

            // The form sends "feedbackSent" when it goes back after sending; going back again
            // leaves the member on the page before this one. Null parameters are skipped.
            if (parameters != null && parameters.ContainsKey("feedbackSent"))
            {
                await OnNavigateBackRequest();
            }
        }

        private CommandListItem CreateCategory(string title, FeedbackCategory category)
        {
            // AutomationId is the enum name, for example "OverallExperience".
            return new CommandListItem
            {
                AutomationId = category.ToString(),
                Title = title,
                MainCommand = SelectCategoryCommand,
                MainCommandParameter = category
            };
        }

        private Task SelectCategoryAsync(FeedbackCategory category)
        {
            return OnNavigateRequest("FeedbackPage", new NavigationParameters
            {
                { "feedbackCategory", category }
            });
        }
    }
}
