/*
 * View model for a developer menu page that lists test and diagnostic entries grouped under titled
 * menus, sorted by title, and shows a business date-time that refreshes while the page is active.
 * The constructor creates every command before OnInitializeAsync builds the menus, because each
 * menu item holds the command reference it was given when it was built. Selecting an item runs
 * that item's own command with its CommandParameter, which for navigation items is the page name.
 * OnIsActiveChangedAsync and TimerTick share the _timerRunning flag: activation starts a 250 ms
 * timer, and deactivation clears the flag so later ticks stop updating AppDateTime and return
 * false.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Navigation;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Brand;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Models.Navigation;
using QuaveRa.App.Member.Shared.PopupDialog.Models;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Views;
using ViewModelBase = QuaveRa.App.Member.Shared.Views.ViewModelBase;

#endregion

namespace QuaveRa.App.Member.Shared.Developer.DeveloperMenuPage
{
    /// <summary>
    /// Navigation and display go through services from the base class (EventAggregator,
    /// PopupDialogService, OnNavigateRequest), and the injected services cover messaging, the
    /// business clock and timing.
    /// </summary>
    public class DeveloperMenuPageViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Only RefreshMessagesAsync uses this, to refresh messages before the reset event is
        /// published.
        /// </summary>
        private readonly IMessagingService _messagingService;
        /// <summary>
        /// Read on every timer tick to get the business time shown in AppDateTime.
        /// </summary>
        private readonly IDateProvider _dateProvider;
        /// <summary>
        /// Started each time the page becomes active, with TimerTick as the callback.
        /// </summary>
        private readonly ITimerService _timerService;

        /// <summary>
        /// Set when the page becomes active and cleared when it becomes inactive; TimerTick reads
        /// it to decide whether to update AppDateTime and what to return.
        /// </summary>
        private bool _timerRunning;

        private ObservableCollection<NavigationMenu> _menus;
        private DateTime _appDateTime;
        /// <summary>
        /// Starts at "Developer Menu"; the PageTitle setter can replace it.
        /// </summary>
        private string _pageTitle = "Developer Menu";

        #endregion

        #region Properties

        /// <summary>
        /// object.Equals is a reference check here, so assigning the same collection instance
        /// raises no change notification, while a freshly built collection always does.
        /// </summary>
        public ObservableCollection<NavigationMenu> Menus { get => _menus; set { if (Equals(Menus, value)) return; _menus = value; OnPropertyChanged(nameof(Menus)); } }

        /// <summary>
        /// DateTime.Equals compares ticks only and ignores Kind; a 250 ms tick normally yields a
        /// new value, so a notification is raised on nearly every tick.
        /// </summary>
        public DateTime AppDateTime { get => _appDateTime; set { if (DateTime.Equals(_appDateTime, value)) return; _appDateTime = value; OnPropertyChanged(nameof(AppDateTime)); } }

        public DelegateCommand TestRefreshDashboardCommand { get; }

        public DelegateCommand RefreshMessagesCommand { get; }

        /// <summary>
        /// Private, so it is reachable only through the menu items that hold it; it pushes the
        /// named page rather than showing it as a modal.
        /// </summary>
        DelegateCommand<string> NavigateToPageCommand { get; }

        /// <summary>
        /// Private like NavigateToPageCommand; the string parameter names the page to open as a
        /// modal.
        /// </summary>
        DelegateCommand<string> NavigateModalPageCommand { get; }

        /// <summary>
        /// Bound to item selection in the view; it receives the selected item as a plain object and
        /// filters it in ItemSelectedAsync.
        /// </summary>
        public DelegateCommand<object> ItemSelectedCommand { get; }

        /// <summary>
        /// The comparison is ordinal, so titles that differ only in case or culture still count as
        /// a change and raise a notification.
        /// </summary>
        public override string PageTitle { get => _pageTitle; set { if (string.Equals(_pageTitle, value, StringComparison.Ordinal)) return; _pageTitle = value; OnPropertyChanged(nameof(PageTitle)); } }

        #endregion

        public DeveloperMenuPageViewModel(IViewModelBaseServices baseViewModelServices, IMessagingService messagingService, IDateProvider dateProvider, ITimerService timerService) : base(baseViewModelServices)
        {
            _messagingService = messagingService;
            _dateProvider = dateProvider;
            _timerService = timerService;

            // The same command serves as both the on-screen back action and the hardware back
            // button, so the two behave the same way.
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            OnHardwareBackButton = BackCommand;

            ItemSelectedCommand = this.HandledByPrism<object>(ItemSelectedAsync);
            // The lambda turns the item's string CommandParameter into the page name and passes
            // null for navigation parameters.
            NavigateToPageCommand = this.HandledByPrismAsync<string>(p => OnNavigateRequest(p, null));
            // Same as NavigateToPageCommand, but routed through the modal navigation request.
            NavigateModalPageCommand = this.HandledByPrismAsync<string>(p => OnNavigateModalRequest(p, null));

            // These two commands must exist before CreateMenus runs, because the Home Tiles and
            // Braze items capture them as they are built.
            TestRefreshDashboardCommand = HandledByPrismAsync(RefreshDashboardTest);
            RefreshMessagesCommand = HandledByPrismAsync(RefreshMessagesAsync);
        }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            // The base initialization runs first, then the menus are built. Each initialization
            // replaces Menus with a new collection rather than adding to the old one.
            await base.OnInitializeAsync(parameters);

            Menus = new ObservableCollection<NavigationMenu>(CreateMenus());
        }

        /// <summary>
        /// Runs on every change of IsActive. On activation, a timer is started with a 250 ms
        /// interval. On deactivation, only the flag is cleared, and the running timer sees that on
        /// its next tick.
        /// </summary>
        protected override Task OnIsActiveChangedAsync()
        {
            if (IsActive)
            {
                _timerRunning = true;
                _timerService.StartTimer(TimeSpan.FromMilliseconds(250), TimerTick);
            }
            else
            {
                // Clearing the flag makes the next TimerTick skip the update and return false to
                // the timer service.
                _timerRunning = false;
            }

            return base.OnIsActiveChangedAsync();
        }

        /// <summary>
        /// Unlike the other groups, the first item runs a command directly instead of navigating;
        /// the second opens UserEventsTestPage as a modal.
        /// </summary>
        NavigationMenu CreateBrazeMenus()
        {
            return new NavigationMenu("Braze", new List<NavigationMenuItem>
                                          {
                                              new NavigationMenuItem
                                              {
                                                  // Items in this class set either AutomationId or
                                                  // AutomationElementId, and each item keeps whichever
                                                  // one it is given.
                                                  AutomationId = "RefreshMessages",
                                                  Text = "Refresh Inbox Messages and Braze Tiles",
                                                  Command = RefreshMessagesCommand
                                              },
                                              new NavigationMenuItem { Text = "User Events", Command = NavigateModalPageCommand, CommandParameter = "UserEventsTestPage" }
                                          });
        }

        /// <summary>
        /// Both entries open as modals, and the CommandParameter is the page name handed to the
        /// navigation request. The culture item's AutomationId does not match its page name.
        /// </summary>
        NavigationMenu CreateConfigMenus()
        {
            return new NavigationMenu("Config", new List<NavigationMenuItem>
                                          {
                                              new NavigationMenuItem
                                              {
                                                  AutomationId = "FeatureSwitchPage",
                                                  Text = "Feature Switches",
                                                  Command = NavigateModalPageCommand,
                                                  CommandParameter = "FeatureSwitchTestPage"
                                              },
                                              new NavigationMenuItem
                                              {
                                                  AutomationId = "TranslationCultureTestPage",
                                                  Text = "Translation Culture",
                                                  Command = NavigateModalPageCommand,
                                                  CommandParameter = "BrandGroupTranslationTestPage"
                                              }
                                          });
        }

        /// <summary>
        /// All entries open as modals except Export Cache, which uses NavigateToPageCommand to push
        /// CacheExportPage.
        /// </summary>
        NavigationMenu CreateDiagnosticsMenus()
        {
            return new NavigationMenu("Diagnostics", new List<NavigationMenuItem>
                                                     {
                                                         new NavigationMenuItem
                                                         {
                                                             Text = "Authentication",
                                                             Command = NavigateModalPageCommand,
                                                             CommandParameter = "AuthenticationTestPage"
                                                         },
                                                         new NavigationMenuItem
                                                         {
                                                             Text = "CAPI Headers", Command = NavigateModalPageCommand, CommandParameter = "HeadersTestPage"
                                                         },
                                                         new NavigationMenuItem
                                                         {
                                                             Text = "Export Settings", Command = NavigateModalPageCommand, CommandParameter = "SettingsExportPage"
                                                         },
                                                         new NavigationMenuItem
                                                         {
                                                             AutomationElementId = "ExportCache",
                                                             Text = "Export Cache",
                                                             Command = NavigateToPageCommand,
                                                             CommandParameter = "CacheExportPage"
                                                         },
                                                         new NavigationMenuItem { Text = "Language & Culture", Command = NavigateModalPageCommand, CommandParameter = "CultureTestPage" }
                                                     });
        }

        /// <summary>
        /// A single entry that opens ExceptionsTestPage as a modal.
        /// </summary>
        NavigationMenu CreateErrorsMenus()
        {
            return new NavigationMenu("Errors", new List<NavigationMenuItem>
                                                {
                                                    new NavigationMenuItem { Text = "Exceptions", Command = NavigateModalPageCommand, CommandParameter = "ExceptionsTestPage" }
                                                });
        }

        /// <summary>
        /// A single entry that opens GymAccessQrCodePinTestPage as a modal.
        /// </summary>
        NavigationMenu CreateGymAccessMenus()
        {
            return new NavigationMenu("Gym Access", new List<NavigationMenuItem>
                                                    {
                                                        new NavigationMenuItem
                                                        {
                                                            Text = "QR code test page", Command = NavigateModalPageCommand, CommandParameter = "GymAccessQrCodePinTestPage"
                                                        }
                                                    });
        }

        /// <summary>
        /// The first entry pushes HomeTilesTestPage. The second has no CommandParameter because
        /// TestRefreshDashboardCommand takes none.
        /// </summary>
        NavigationMenu CreateHomeTilesMenus()
        {
            return new NavigationMenu("Home Tiles", new List<NavigationMenuItem>
                                                    {
                                                        new NavigationMenuItem
                                                        {
                                                            AutomationElementId = "DashboardTest",
                                                            Text = "Display All Tiles",
                                                            Command = NavigateToPageCommand,
                                                            CommandParameter = "HomeTilesTestPage"
                                                        },
                                                        new NavigationMenuItem { Text = "Refresh Tiles", Command = TestRefreshDashboardCommand }
                                                    });
        }

        /// <summary>
        /// A single entry that opens DeepLinksTestPage as a modal.
        /// </summary>
        NavigationMenu CreateNavigationMenus()
        {
            return new NavigationMenu("Navigation", new List<NavigationMenuItem>
                                                    {
                                                        new NavigationMenuItem
                                                        {
                                                            AutomationId = "DeepLinksTestPage",
                                                            Text = "Deep Links",
                                                            Command = NavigateModalPageCommand,
                                                            CommandParameter = "DeepLinksTestPage"
                                                        }
                                                    });
        }

        /// <summary>
        /// Popup Dialogs opens as a modal, while Snackbars and Native Dialogs are pushed with
        /// NavigateToPageCommand.
        /// </summary>
        NavigationMenu CreatePopupAndDialogMenus()
        {
            return new NavigationMenu("Popups & Dialogs", new List<NavigationMenuItem>
                                                          {
                                                              new NavigationMenuItem
                                                              {
                                                                  Text = "Popup Dialogs",
                                                                  Command = NavigateModalPageCommand,
                                                                  CommandParameter = "PopupDialogTestPage"
                                                              },
                                                              new NavigationMenuItem
                                                              {
                                                                  Text = "Snackbars", Command = NavigateToPageCommand, CommandParameter = "SnackbarTestPage"
                                                              },
                                                              new NavigationMenuItem
                                                              {
                                                                  AutomationElementId = "DialogTest",
                                                                  Text = "Native Dialogs",
                                                                  Command = NavigateToPageCommand,
                                                                  CommandParameter = "DialogTestPage"
                                                              }
                                                          });
        }

        /// <summary>
        /// All four entries open their streaks test pages as modals.
        /// </summary>
        NavigationMenu CreateStreaksMenus()
        {
            return new NavigationMenu("Streaks", new List<NavigationMenuItem>
                                                 {
                                                     new NavigationMenuItem { Text = "Engine", Command = NavigateModalPageCommand, CommandParameter = "StreaksEngineTestPage" },
                                                     new NavigationMenuItem { Text = "Modals", Command = NavigateModalPageCommand, CommandParameter = "StreaksModalsTestPage" },
                                                     new NavigationMenuItem
                                                     {
                                                         Text = "Progress Control", Command = NavigateModalPageCommand, CommandParameter = "StreaksProgressControlPage"
                                                     },
                                                     new NavigationMenuItem { Text = "Tiles", Command = NavigateModalPageCommand, CommandParameter = "StreaksTileTestPage" }
                                                 });
        }

        /// <summary>
        /// Both style pages open as modals.
        /// </summary>
        NavigationMenu CreateStylesMenus()
        {
            return new NavigationMenu("Styles", new List<NavigationMenuItem>
                                                {
                                                    new NavigationMenuItem { Text = "Fonts", Command = NavigateModalPageCommand, CommandParameter = "FontStylesTestPage" },
                                                    new NavigationMenuItem { Text = "Buttons", Command = NavigateModalPageCommand, CommandParameter = "ButtonStylesTestPage" }
                                                });
        }

        /// <summary>
        /// Both personal trainer pages are pushed rather than shown as modals.
        /// </summary>
        NavigationMenu CreatePtMenu()
        {
            return new NavigationMenu("Personal Trainer", new List<NavigationMenuItem>
                                                          {
                                                              new NavigationMenuItem
                                                              {
                                                                  Text = "PT list page",
                                                                  Command = NavigateToPageCommand,
                                                                  CommandParameter = "PersonalTrainerListTestPage"
                                                              },
                                                              new NavigationMenuItem
                                                              {
                                                                  Text = "Personal trainer details Page",
                                                                  Command = NavigateToPageCommand,
                                                                  CommandParameter = "PersonalTrainerProfileTestPage"
                                                              }
                                                          });
        }

        /// <summary>
        /// All three entries open as modals, and each AutomationElementId equals its page name.
        /// </summary>
        NavigationMenu CreateUpgradeMenus()
        {
            return new NavigationMenu("Upgrade", new List<NavigationMenuItem>
                                                 {
                                                     new NavigationMenuItem
                                                     {
                                                         AutomationElementId = "ThankYouUpgradePage",
                                                         Text = "Thank You Modal",
                                                         Command = NavigateModalPageCommand,
                                                         CommandParameter = "ThankYouUpgradePage"
                                                     },
                                                     new NavigationMenuItem
                                                     {
                                                         AutomationElementId = "ThankYouPlusUpgradePage",
                                                         Text = "Thank You Plus Modal",
                                                         Command = NavigateModalPageCommand,
                                                         CommandParameter = "ThankYouPlusUpgradePage"
                                                     },
                                                     new NavigationMenuItem
                                                     {
                                                         AutomationElementId = "PremiumBenefitsPage",
                                                         Text = "Premium Benefits Modal",
                                                         Command = NavigateModalPageCommand,
                                                         CommandParameter = "PremiumBenefitsPage"
                                                     }
                                                 });
        }

        /// <summary>
        /// Builds the twelve groups in a fixed list, then sorts them by MenuTitle with the default
        /// string comparer, so the listing order does not decide the display order. For example,
        /// Braze is listed last but comes first, and "Personal Trainer" sorts before "Popups &amp;
        /// Dialogs" because 'e' comes before 'o'.
        /// </summary>
        IEnumerable<NavigationMenu> CreateMenus()
        {
            var menus = new List<NavigationMenu>
                        {
                            CreateConfigMenus(),
                            CreateDiagnosticsMenus(),
                            CreateErrorsMenus(),
                            CreateGymAccessMenus(),
                            CreateHomeTilesMenus(),
                            CreateNavigationMenus(),
                            CreatePopupAndDialogMenus(),
                            CreateStreaksMenus(),
                            CreateStylesMenus(),
                            CreatePtMenu(),
                            CreateUpgradeMenus(),
                            CreateBrazeMenus()
                        };

            // OrderBy is deferred; the ObservableCollection constructor in OnInitializeAsync
            // enumerates it once.
            return menus.OrderBy(o => o.MenuTitle);
        }

        /// <summary>
        /// Despite its name this runs synchronously. Selections that are not NavigationMenuItem,
        /// such as a group header or null, are ignored.
        /// </summary>
        void ItemSelectedAsync(object item)
        {
            if (item is NavigationMenuItem menuItem)
            {
                // Items without a command are skipped, and CanExecute is checked with the same
                // parameter that Execute receives, so a command that refuses is not run.
                if (menuItem.Command != null && menuItem.Command.CanExecute(menuItem.CommandParameter))
                {
                    menuItem.Command.Execute(menuItem.CommandParameter);
                }
            }
        }

        /// <summary>
        /// The timer callback. AppDateTime is updated only while the page is active, and the return
        /// value is _timerRunning, so it becomes false once the page is deactivated.
        /// </summary>
        bool TimerTick()
        {
            if (_timerRunning)
            {
                // ToLocalTime leaves a Local value unchanged and treats an Unspecified value as
                // UTC before converting, so the displayed time depends on the Kind the provider
                // returns.
                AppDateTime = _dateProvider.GetCurrentBusinessDateTime().ToLocalTime();
            }

            return _timerRunning;
        }

        /// <summary>
        /// Publishes the member account reset event, then shows a confirmation alert. The command's
        /// task is the alert task.
        /// </summary>
        Task RefreshDashboardTest()
        {
            EventAggregator.GetEvent<MemberAccountDetailsResetEvent>().Publish();

            return PopupDialogService.AlertAsync("Alert", "MemberAccountDetailsResetEvent published", null, DialogIcons.Tick);
        }

        /// <summary>
        /// The steps run in order: refresh messages, publish the reset event, then navigate to
        /// HomeTabPage. If RefreshAsync throws, no event is published and no navigation happens.
        /// </summary>
        async Task RefreshMessagesAsync()
        {
            await _messagingService.RefreshAsync();
            EventAggregator.GetEvent<MemberAccountDetailsResetEvent>().Publish();

            // Null navigation parameters, matching the menu navigation commands.
            await OnNavigateRequest("HomeTabPage", null);
        }
    }
}
