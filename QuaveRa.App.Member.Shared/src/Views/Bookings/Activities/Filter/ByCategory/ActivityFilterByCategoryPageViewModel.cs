/*
 * Feeds the category options into the shared filter-by-options view model, reading them from the
 * injected filter data provider, and leaves the select-all, at-least-one and title texts to
 * resource attributes.
 */
using System.Collections.Generic;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Providers;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Filter.ByCategory
{
    [ResourceClass(Category = "ClassFilterByCategoryPageText")]
    public class ActivityFilterByCategoryPageViewModel : ActivityFilterByOptionsViewModel
    {
        private readonly IActivityFilterDataProvider _activityFilterDataProvider;

        [ResourceString]
        protected override string SelectAllText { get; set; }

        [ResourceString]
        protected override string SelectAtLeastOneText { get; set; }

        /// <summary>
        /// Not cached: every read goes through the provider, so any change to its category list
        /// shows up here.
        /// </summary>
        protected override List<FilterOptionModel> FilterOptions => _activityFilterDataProvider.FilterOptions.Categories;

        [ResourceString]
        public override string PageTitle { get; set; }

        public ActivityFilterByCategoryPageViewModel(IActivityFilterDataProvider activityFilterDataProvider, IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            _activityFilterDataProvider = activityFilterDataProvider;

            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            // Hardware back reuses the same command as the on-screen back action.
            OnHardwareBackButton = BackCommand;
        }
    }
}
