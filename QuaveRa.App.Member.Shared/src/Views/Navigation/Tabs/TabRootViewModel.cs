/*
 * Builds the ordered list of tab descriptions that the tabbed root page reads through
 * ChildSpecifications. The constructor stores the brand image provider before it calls
 * SetupTabSpecifications, because every entry resolves its icon through that provider. Each entry
 * pairs a page id, a navigation wrapper type, the page type, a translated title, a brand-specific
 * icon and an automation id. The training tab is included only when its feature switch is on.
 */
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.Providers;
using QuaveRa.App.Member.Shared.Providers.Images;
using QuaveRa.App.Member.Shared.Providers.Tracking;
using QuaveRa.App.Member.Shared.Views.Bookings.Tab;
using QuaveRa.App.Member.Shared.Views.Member.Account;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard;
using QuaveRa.App.Member.Shared.Views.Navigation.Page;
using QuaveRa.App.Member.Shared.Views.Sessions;
using QuaveRa.App.Member.Shared.Views.Training;
using System.Collections.Generic;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Navigation.Tabs
{
    public class TabRootViewModel : ViewModelBase
    {
        private readonly IBrandImageProvider _brandImageProvider;

        public TabRootViewModel(IViewModelBaseServices baseViewModelServices, IBrandImageProvider brandImageProvider)
            : base(baseViewModelServices)
        {
            _brandImageProvider = brandImageProvider;
            // This call must come after _brandImageProvider is assigned. If the two lines were
            // swapped, every icon lookup would run against a null field.
            SetupTabSpecifications();
        }

        private IList<PgTabbedPageChildSpecification> _childSpecifications;
        /// <summary>
        /// Assigned only from inside the class, through the base SetProperty. Outside code can read
        /// the list but cannot replace it.
        /// </summary>
        public IList<PgTabbedPageChildSpecification> ChildSpecifications
        {
            get => _childSpecifications;
            private set => SetProperty(ref _childSpecifications, value);
        }

        private void SetupTabSpecifications()
        {
            var tabSpecifications = new List<PgTabbedPageChildSpecification>();

            // List order is tab order. Home goes in first, and TabRoot's back handling both
            // compares against page index 0 and redirects to HomeTabPage.
            tabSpecifications.Add(new PgTabbedPageChildSpecification
            {
                PageId = TabPageIdProvider.Home,
                NavigationPageType = typeof(PgTabNavigationPage),
                PageType = typeof(HomeTabPage),
                Title = TranslationService.GetTranslation("HomeTitle", "TabText"),
                IconImageSource = ImageSource.FromFile(_brandImageProvider.GetBrandSpecificImageName("icon_tab_inactive_home.png")),
                AutomationId = AutomationIdProvider.Home
            });

            // Every title is looked up with its own key in the "TabText" category. Every icon
            // starts from an inactive-state file name, which the brand provider turns into the
            // name actually loaded.
            tabSpecifications.Add(new PgTabbedPageChildSpecification
            {
                PageId = TabPageIdProvider.Bookings,
                NavigationPageType = typeof(PgTabNavigationPage),
                PageType = typeof(BookingsTabPage),
                Title = TranslationService.GetTranslation("BookingsTitle", "TabText"),
                IconImageSource = ImageSource.FromFile(_brandImageProvider.GetBrandSpecificImageName("icon_tab_inactive_bookings.png")),
                AutomationId = AutomationIdProvider.Bookings
            });

            // With the switch on there are five tabs and Training is third. With it off there are
            // four, and Activity moves up to third, so positions aren't fixed across
            // configurations.
            if (FeatureSwitchProvider.Training.ShowTab)
            {
                tabSpecifications.Add(new PgTabbedPageChildSpecification
                {
                    PageId = TabPageIdProvider.Workouts,
                    NavigationPageType = typeof(PgTabNavigationPage),
                    PageType = typeof(TrainingTabPage),
                    Title = TranslationService.GetTranslation("TrainingTitle", "TabText"),
                    IconImageSource = ImageSource.FromFile(_brandImageProvider.GetBrandSpecificImageName("icon_tab_inactive_training.png")),
                    AutomationId = AutomationIdProvider.Training
                });
            }

            // The PageId, page type, title key and automation id don't share one name here:
            // Activity opens SessionsTabPage. The next entry pairs Membership with
            // MemberAccountPage and the Account title and automation id.
            tabSpecifications.Add(new PgTabbedPageChildSpecification
            {
                PageId = TabPageIdProvider.Activity,
                NavigationPageType = typeof(PgTabNavigationPage),
                PageType = typeof(SessionsTabPage),
                Title = TranslationService.GetTranslation("ActivityTitle", "TabText"),
                IconImageSource = ImageSource.FromFile(_brandImageProvider.GetBrandSpecificImageName("icon_tab_inactive_activity.png")),
                AutomationId = AutomationIdProvider.Activity
            });

            tabSpecifications.Add(new PgTabbedPageChildSpecification
            {
                PageId = TabPageIdProvider.Membership,
                NavigationPageType = typeof(PgTabNavigationPage),
                PageType = typeof(MemberAccountPage),
                Title = TranslationService.GetTranslation("AccountTitle", "TabText"),
                IconImageSource = ImageSource.FromFile(_brandImageProvider.GetBrandSpecificImageName("icon_tab_inactive_account.png")),
                AutomationId = AutomationIdProvider.Account
            });

            // The finished list is assigned once, so ChildSpecifications changes a single time
            // rather than once for each Add.
            ChildSpecifications = tabSpecifications;
        }
    }
}
