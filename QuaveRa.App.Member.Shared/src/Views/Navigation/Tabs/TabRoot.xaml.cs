/*
 * Intercepts the back button on the tabbed root page. When the user is on the first page of any
 * tab other than the first, it asks the view model to go to the home tab instead of passing the
 * press to the base handler.
 */
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Helpers;
using QuaveRa.App.Member.Shared.Providers;
using QuaveRa.App.Member.Shared.ViewModels;

namespace QuaveRa.App.Member.Shared.Views.Navigation.Tabs
{
    public partial class TabRoot : PgTabbedPage
    {
        public TabRoot(ITabPageNotificationService tabPageNotificationService)
            : base(tabPageNotificationService)
        {
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            return CodeBehindHelper.ExecuteWithErrorHandler(() =>
            {
                // The redirect applies only when the current tab isn't page index 0 and its stack
                // holds just its root page. Deeper stacks fall through to the base handler, and
                // returning true marks the press as handled.
                if (CurrentPage != GetPageByIndex(0) && CurrentPage.Navigation.NavigationStack.Count == 1)
                {
                    (BindingContext as ViewModelBase)?.OnNavigateRequest("HomeTabPage");
                    return true;
                }

                return base.OnBackButtonPressed();
            });
        }
    }
}
