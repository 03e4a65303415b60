/*
 * Pairs a compiled XAML page with a view model for choosing activity names as a filter. The view
 * model hands its base options view model the activity name list from the shared filter data
 * provider, plus texts marked as resource strings. The on-screen back command and the hardware
 * back button run the same default back routine.
 */
using System.Collections.Generic;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Providers;
using QuaveRa.App.Member.Shared.Views.Bookings.Activities.Filter.ByClass;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms.Xaml;

#region Class Namespace
// ReSharper disable once CheckNamespace
namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Filter.ByClass
#endregion
{
    /// <summary>
    /// Code behind for ActivityFilterByActivityPage.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityFilterByActivityPage : PgContentPage
    {
        public ActivityFilterByActivityPage()
        {
            // Builds the controls declared in the XAML, so it must run before any of them are
            // used.
            InitializeComponent();
        }
    }

    /// <summary>
    /// Activity Filter By Activity.
    /// </summary>
    [ResourceClass(Category = "ClassFilterByClassPageText")]
    public class ActivityFilterByActivityPageViewModel : ActivityFilterByOptionsViewModel
    {
        #region Fields
        /// <summary>
        /// Read on every access of FilterOptions, so the options follow whatever ActivityNames
        /// holds at that moment.
        /// </summary>
        private readonly IActivityFilterDataProvider _activityFilterDataProvider;
        #endregion

        #region Constructor
        public ActivityFilterByActivityPageViewModel(IActivityFilterDataProvider activityFilterDataProvider,
                                                   IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            _activityFilterDataProvider = activityFilterDataProvider;
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            // Reusing one command instance keeps hardware back and on-screen back identical.
            OnHardwareBackButton = BackCommand;
        }
        #endregion

        #region Properties
        [ResourceString]
        protected override string SelectAllText { get; set; }

        [ResourceString]
        protected override string SelectAtLeastOneText { get; set; }

        /// <summary>
        /// Class activity types to choose from 
        /// </summary>
        protected override List<FilterOptionModel> FilterOptions => 
            _activityFilterDataProvider.FilterOptions.ActivityNames;


        /// <summary>
        /// Title for the page
        /// </summary>
        [ResourceString]
        public override string PageTitle { get; set; }
        #endregion
    }
}
