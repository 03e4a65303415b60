/*
 * Builds the member account screen: a grouped menu of navigation items, plus the member's full
 * name shown in the header. Each time the page becomes active, the member and membership records
 * are loaded together; when both arrive, the buddy and live chat state is gathered into fields and
 * CreateMenu turns those fields into the Menus groups. A cancellation token source is shared by
 * the loads, so a newer load or the page going inactive cancels an older one. After any rebuild,
 * the inbox item's unread badge is refreshed, and it is refreshed again whenever inbox messages
 * change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using NodaTime;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.AppModels.Buddies;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.AppModels.Membership;
using QuaveRa.App.Member.Shared.CachedClients;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.CachedClients.Contracts.Parameters;
using QuaveRa.App.Member.Shared.Clients.Contracts;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Exceptions;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Helpers.Urls;
using QuaveRa.App.Member.Shared.Models.Navigation;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Providers.Images;
using QuaveRa.App.Member.Shared.Providers.Urls;
using QuaveRa.App.Member.Shared.Providers.UserInteraction;
using QuaveRa.App.Member.Shared.Services.Buddies;
using QuaveRa.App.Member.Shared.Services.CrossPlatform.Contracts;
using QuaveRa.App.Member.Shared.Services.Feedback;
using QuaveRa.App.Member.Shared.Services.Login;
using QuaveRa.App.Member.Shared.Services.Membership;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Services.Pci;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.Strings.Resources;
using QuaveRa.App.Member.Shared.Text;
using QuaveRa.App.Member.Shared.Views.ViewModels;
using QuaveRa.App.Member.Shared.Views.ViewModels.Bases;
using QuaveRa.App.Member.Shared.WellKnown;
using Xamarin.Forms;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using QuaveRa.App.Common.Contracts.Helpers;
using QuaveRa.App.Member.Shared.Developer.DeveloperMenuPage;
using QuaveRa.App.Member.Shared.Views.Member.Account.Inbox;
using QuaveRa.App.Member.Shared.Views.Member.Feedback;
using QuaveRa.App.Member.Shared.Views.Member.Account.BringAFriend;
using QuaveRa.App.Member.Shared.Views.Member.Account.Profile;
using QuaveRa.App.Member.Shared.Views.Member.Account.GymMembership;
using QuaveRa.App.Member.Shared.Views.Member.AppPreferences;
using QuaveRa.App.Member.Shared.Views.Member.Account.PersonalDetails;

namespace QuaveRa.App.Member.Shared.Views.Member.Account
{
    /// <summary>
    /// View model for the account tab. Fields marked ResourceString fall under the
    /// MemberAccountPageText category named here, unless the attribute on the field names another
    /// category. The menu is rebuilt from scratch on each successful load rather than patched in
    /// place.
    /// </summary>
    [ResourceClass(Category = "MemberAccountPageText")]
    public class MemberAccountPageViewModel : ShowUpgradeViewModelBase
    {
        private readonly ICachedMemberClient _memberClient;
        private readonly ICachedMembershipClient _membershipClient;
        private readonly ICachedHelpClient _helpClient;
        private readonly IUrlHelper _urlHelper;
        private readonly IUrlProvider _urlProvider;
        private readonly IBuddyService _buddyService;
        private readonly IBrandImageProvider _brandImageProvider;
        private readonly ILogoutService _logOutService;
        private readonly IAppConfiguration _appConfiguration;
        private readonly IDateProvider _dateProvider;
        private readonly IMessagingService _messagingService;
        private readonly ISocialMediaFeedbackService _socialMediaFeedbackService;
        private string _pageTitle;
        /// <summary>
        /// Belongs to the latest member/membership load. GetMemberAccountDetails cancels and
        /// replaces it on each call, and going inactive cancels it and sets it to null.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// Set only after a fully successful load. Until then OnAccountResetAsync skips reloading,
        /// so it does not race the first load.
        /// </summary>
        private bool _initialLoadComplete;
        private string _buddyMenuItemText;
        /// <summary>
        /// Read by CreateMembershipMenuItems, so GetMemberBuddyDetails must run before the menu is
        /// built.
        /// </summary>
        private bool _showBuddyMenuItem;
        /// <summary>
        /// Controls both the command and IsEnabled of the member benefits item. An inactive member
        /// sees the item greyed out, with no command behind it.
        /// </summary>
        private bool _memberIsActive;
        private string _liveChatMenuItemText;
        private string _liveChatMenuItemDetailedText;
        private string _liveChatMenuItemSecondaryLinkText;
        /// <summary>
        /// Shared by both live chat items. In legacy mode it comes from the help client; otherwise
        /// it is built from a URL template.
        /// </summary>
        private string _liveChatUrl;
        private string _memberEmailAddress;
        private bool _isWithinLegacyLiveChatOpeningHours;
        /// <summary>
        /// One command shared by every item that opens a page by name. Each item passes its page
        /// name as CommandParameter.
        /// </summary>
        private DelegateCommand<string> _navigateToPageCommand;
        private ICommand _menuItemTappedCommand;
        private ICommand _viewPersonalDetailsCommand;
        private string _fullName;
        private IList<NavigationMenu> _menus;

        [ResourceString]
        private readonly string _nameFormat;

        [ResourceString]
        private readonly string _yourProfileTitle;

        [ResourceString]
        private readonly string _yourProfileGroupTitle;


        [ResourceString]
        private readonly string _yourGymMembershipTitle;

        [ResourceString]
        private readonly string _memberBenefits;

        [ResourceString]
        private readonly string _helpCentre;

        [ResourceString]
        private readonly string _giveUsFeedback;

        [ResourceString]
        private readonly string _appPreferences;

        [ResourceString]
        private readonly string _findAGym;

        [ResourceString]
        private readonly string _onlineShop;

        [ResourceString]
        private readonly string _logOut;

        [ResourceString]
        private readonly string _membership;

        [ResourceString]
        private readonly string _support;

        [ResourceString]
        private readonly string _development;

        [ResourceString]
        private readonly string _developerMenu;

        [ResourceString]
        private readonly string _logOutDialogMessage;

        [ResourceString]
        private readonly string _cancel;

        [ResourceString]
        private readonly string _bringABuddyMenuItem;

        [ResourceString]
        private readonly string _yourGymBuddy;

        [ResourceString]
        private readonly string _liveChatTitle;

        [ResourceString(Upper = true)]
        private readonly string _liveChatActionText;

        [ResourceString]
        private readonly string _liveChatAvailable;

        [ResourceString]
        private readonly string _liveChatAvailableWithDay;

        [ResourceString]
        private readonly string _liveChatNotAvailable;

        [ResourceString]
        private readonly string _liveChatSupport;

        [ResourceString]
        private readonly string _whatsAppSupport;

        /// <summary>
        /// Both format strings come from the DateTimeFormats category. They are used to print the
        /// legacy live chat opening day and times.
        /// </summary>
        [ResourceString(Category = "DateTimeFormats")]
        private readonly string _shortTime;

        [ResourceString(Category = "DateTimeFormats")]
        private readonly string _longDay;

        /// <summary>
        /// Overrides both category and key, so the inbox item shares its title with the inbox
        /// screen's menu title.
        /// </summary>
        [ResourceString(Category = "InboxText", Key = "MenuTitle")]
        private readonly string _inboxTitle;

        /// <summary>
        /// Ordinal comparison means a title that differs only by case still counts as a change and
        /// raises PropertyChanged.
        /// </summary>
        [ResourceString]
        public override string PageTitle
        {
            get => _pageTitle;
            set
            {
                if (string.Equals(_pageTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                _pageTitle = value;

                OnPropertyChanged(nameof(PageTitle));
            }
        }

        /// <summary>
        /// Filled from the MemberAccountPageText category in the constructor. It is then passed to
        /// the buddy service so the current buddy's name can be formatted.
        /// </summary>
        private readonly BuddyServiceText _buddyServiceText = new BuddyServiceText();

        /// <summary>
        /// The legacy live chat command observes this property, so each change here re-evaluates
        /// whether that item can be tapped.
        /// </summary>
        public bool IsWithinLegacyLiveChatOpeniningHours
        {
            get => _isWithinLegacyLiveChatOpeningHours;
            private set
            {
                if (_isWithinLegacyLiveChatOpeningHours == value)
                {
                    return;
                }

                _isWithinLegacyLiveChatOpeningHours = value;

                OnPropertyChanged(nameof(IsWithinLegacyLiveChatOpeniningHours));
            }
        }

        /// <summary>
        /// Private, but it still raises change notification. The menu items hold whatever instance
        /// is assigned when CreateMenu runs.
        /// </summary>
        private DelegateCommand<string> NavigateToPageCommand
        {
            get => _navigateToPageCommand;
            set
            {
                if (Equals(NavigateToPageCommand, value))
                {
                    return;
                }
                
                _navigateToPageCommand = value;
                OnPropertyChanged(nameof(NavigateToPageCommand));
            }
        }

        public ICommand MenuItemTappedCommand
        {
            get => _menuItemTappedCommand;
            private set
            {
                if (Equals(_menuItemTappedCommand, value))
                {
                    return;
                }

                _menuItemTappedCommand = value;
                OnPropertyChanged(nameof(MenuItemTappedCommand));
            }
        }

        public ICommand ViewPersonalDetailsCommand
        {
            get => _viewPersonalDetailsCommand;
            private set
            {
                if (Equals(_viewPersonalDetailsCommand, value))
                {
                    return;
                }

                _viewPersonalDetailsCommand = value;
                OnPropertyChanged(nameof(ViewPersonalDetailsCommand));
            }
        }

        public string FullName
        {
            get => _fullName;
            private set
            {
                if (string.Equals(_fullName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _fullName = value;

                OnPropertyChanged(nameof(FullName));
            }
        }

        /// <summary>
        /// Bound by the page. Each rebuild assigns a new list instead of editing the old one, so
        /// the reference check below always raises a notification after a rebuild.
        /// </summary>
        public IList<NavigationMenu> Menus
        {
            get => _menus;
            set
            {
                if (Equals(Menus, value))
                {
                    return;
                }

                _menus = value;
                OnPropertyChanged(nameof(Menus));
            }
        }

        /// <summary>
        /// Stores the services, resolves the buddy text and subscribes to events. It also creates
        /// the three commands that the page binds to.
        /// </summary>
        public MemberAccountPageViewModel(ICachedMemberClient memberClient,
                                          ICachedMembershipClient membershipClient,
                                          ICachedHelpClient helpClient,
                                          IUrlHelper urlHelper,
                                          IUrlProvider urlProvider,
                                          IBuddyService buddyService,
                                          IBrandImageProvider brandImageProvider,
                                          ILogoutService logOutService,
                                          IAppConfiguration appConfiguration,
                                          IDateProvider dateProvider,
                                          IMessagingService messagingService,
                                          ISocialMediaFeedbackService socialMediaFeedbackService,
                                          IShowUpgradeService showUpgradeService,
                                          IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices, showUpgradeService)
        {
            _memberClient = memberClient;
            _membershipClient = membershipClient;
            _helpClient = helpClient;
            _urlHelper = urlHelper;
            _urlProvider = urlProvider;
            _buddyService = buddyService;
            _brandImageProvider = brandImageProvider;
            _logOutService = logOutService;
            _appConfiguration = appConfiguration;
            _dateProvider = dateProvider;
            _messagingService = messagingService;
            _socialMediaFeedbackService = socialMediaFeedbackService;
            TranslationService.ResolveProperties(_buddyServiceText, nameof(MemberAccountPageText));
            // A buddy change re-runs the full load and menu rebuild, because the buddy item's text
            // and visibility depend on the buddy service.
            SubscribeToEvent<BuddyUpdatedEvent>(InternalRefresh);
            // A deep link aimed at this tab replays OnNavigatedTo with the link's parameters, but
            // only while the page is active. The handler runs on the UI thread.
            SubscribeToEvent<DeepLinkToTabEvent, INavigationParameters>(n => {
                if (IsActive)
                {
                    OnNavigatedTo(n);
                }

                return Task.CompletedTask;
            }, ThreadOption.UIThread);

            // The feature switch is read once here. If it is off at construction time, inbox
            // changes are never listened to for this instance.
            if (FeatureSwitchProvider.Braze.ShowInboxMenuItem)
            {
                SubscribeToEvent<InboxMessagesChangedEvent>(UpdateInboxMenuItem);
            }
            
            // The list's tap command only forwards to the tapped item's own command. This is how
            // per-item commands and their CanExecute rules take effect.
            MenuItemTappedCommand = HandledByPrismAsync<NavigationMenuItem>(OnMenuItemTappedAsync);
            ViewPersonalDetailsCommand = HandledByPrismAsync(ViewPersonalDetailsAsync);
            NavigateToPageCommand = HandledByPrismAsync<string>(p => OnNavigateRequest(p));
        }

        /// <summary>
        /// Activation starts a refresh without awaiting it, so the base activation flow is not held
        /// up by network calls.
        /// </summary>
        protected override async Task OnIsActiveChangedAsync()
        {
            await base.OnIsActiveChangedAsync();

            if (IsActive)
            {
                FireAndForgetStatusHelper.Run(RefreshDataAsync());
                // The view may start loading now, while the refresh continues in the background.
                IsReadyToLoadView = true;
            }
            else
            {
                // Cancelling makes any load in flight return false. InternalRefresh then sees the
                // cancellation and does not show NoDataPage for a page that is no longer visible.
                _cancellationTokenSource?.Cancel();
                _cancellationTokenSource = null;
            }
        }

        /// <summary>
        /// Wraps the load in a busy state and posts the account-viewed tracking event first. IsBusy
        /// is cleared in finally, so a failed load cannot leave the page stuck busy.
        /// </summary>
        private Task RefreshDataAsync()
        {
            return ExecuteAsNewTaskAsync(async () =>
            {
                IsBusy = true;

                try
                {
                    UserEventService.PostEvent(WellKnownUserEvents.AppAccountViewed);

                    // To avoid issues on phones where IsActive can be set before the window appears, setting the busy
                    // property ensures it won't read the menu items until the app is showing and prevents the initial
                    // install prompts from modal errors being shown underneath/behind the modal page still preparing to
                    // show
                    await InternalRefresh();

                    // This is required as this page is android's root page, it will not trigger
                    // inbox check otheriwse
                    TriggerInboxCheck();
                }
                finally
                {
                    IsBusy = false;
                }
            });
        }

        /// <summary>
        /// Always reports true. A failed reload leaves the old menu in place rather than showing an
        /// error.
        /// </summary>
        protected override async Task<bool> OnAccountResetAsync()
        {
            // The data is reloaded here and the menu is rebuilt from it when the load succeeds.
            if (_initialLoadComplete)
            {
                // As the initial load has been done, there may now be data from the new account
                // but still cached from being the previous one, until the cache expiration elapses 
                // refresh this pages data
                if (await GetMemberAccountDetails())
                {
                    CreateMenu();
                }
            }

            return true;
        }

        /// <summary>
        /// Shows NoDataPage only for genuine failures. If the load was cancelled, the page is
        /// quietly left as it was.
        /// </summary>
        private async Task InternalRefresh()
        {
            var loadTask = GetMemberAccountDetails();
            // This capture must come after GetMemberAccountDetails is called, since that call
            // swaps in a new source before its first await. Capturing earlier would check the
            // previous load's token.
            var loadCancellationTokenSource = _cancellationTokenSource;
            var memberAndMembershipLoadSuccessful = await loadTask;

            // We only want to display the menu if both member and membership have been retrieved
            if (memberAndMembershipLoadSuccessful)
            {
                CreateMenu();
            }
            else if (loadCancellationTokenSource == null || !loadCancellationTokenSource.IsCancellationRequested)
            {
                // Reached when either record is missing and this load's token was not cancelled. A
                // null captured source is treated as not cancelled.
                await OnNavigateModalRequest("NoDataPage");
            }
        }

        /// <summary>
        /// The four groups appear in a fixed order: development, profile, membership, support.
        /// </summary>
        private void CreateMenu()
        {
            List<NavigationMenu> menus = new List<NavigationMenu>
            {
                CreateGroupItem(_development, CreateDevelopmentMenuItems()),
                CreateGroupItem(_yourProfileGroupTitle, CreateProfileMenuItems()),
                CreateGroupItem(_membership, CreateMembershipMenuItems()),
                CreateGroupItem(_support, CreateSupportMenuItems())
            };
            
            // Groups whose visible items are all filtered out are dropped. For example, in any
            // environment other than "development" or "alpha" the development group is empty and
            // never shown.
            Menus = new List<NavigationMenu>(
                menus.Where(m => m?.Any() == true));

            // The new list holds a fresh inbox item with an empty, hidden badge, so the badge must
            // be filled again after every rebuild.
            TriggerInboxCheck();
        }

        private IEnumerable<NavigationMenuItem> CreateDevelopmentMenuItems()
        {
            // Exact, case-sensitive comparison: an environment named "Development" gets no
            // developer menu.
            if (_appConfiguration.Environment != "development" && _appConfiguration.Environment != "alpha")
            {
                return new List<NavigationMenuItem>();
            }
            
            return new List<NavigationMenuItem>
            {
                new NavigationMenuItem
                {
                    AutomationId = AutomationIdProvider.DeveloperMenu,
                    Text = _developerMenu,
                    Command = NavigateToPageCommand,
                    CommandParameter = nameof(DeveloperMenuPage),
                    IsLastGroupItem = true
                }
            };
        }

        /// <summary>
        /// Every support item is created here. CreateGroupItem then removes the ones with IsVisible
        /// false, and the remaining items keep the order of the Add calls.
        /// </summary>
        private IEnumerable<NavigationMenuItem> CreateSupportMenuItems()
        {
            var supportMenuItems = new List<NavigationMenuItem>();
            
            // Starts with an empty, hidden badge. UpdateInboxMenuItem finds this item by its
            // AutomationId to fill in the count.
            supportMenuItems.Add(new BadgeNavigationMenuItem
            {
                AutomationId = AutomationIdProvider.Inbox,
                Text = _inboxTitle,
                BadgeText = "",
                BadgeTextVisible = false,
                Command = HandledByPrismAsync(() => OnNavigateModalRequest(nameof(InboxPage))),
                IsVisible = FeatureSwitchProvider.Braze.ShowInboxMenuItem
            });
            
            supportMenuItems.Add(new NavigationMenuItem
            {
                AutomationId = AutomationIdProvider.HelpCentre,
                Text = _helpCentre,
                Command = HandledByPrismAsync(HelpCentreTappedAsync),
                IsVisible = FeatureSwitchProvider.HelpCentre.ShowMenuItem
            });

            supportMenuItems.Add(new NavigationMenuItem
            {
                AutomationId = AutomationIdProvider.WhatsApp,
                Text = _whatsAppSupport,
                IconImageSource = _brandImageProvider.GetBrandSpecificImageName("whatsapp_logo.png"),
                Command = HandledByPrismAsync(WhatsAppTappedAsync),
                IsVisible = FeatureSwitchProvider.SocialMedia.WhatsApp.ShowMenuItem
            });

            // The two live chat items are mutually exclusive. Both need ShowMenuItem, and
            // UseLegacySystem chooses which one survives the visibility filter. Both open
            // _liveChatUrl.
            supportMenuItems.Add(new NavigationMenuItem
            {
                AutomationId = AutomationIdProvider.LiveChat,
                Text = _liveChatSupport,
                Command = HandledByPrismAsync(LiveChatTappedAsync),
                IsVisible = FeatureSwitchProvider.LiveChat.ShowMenuItem && !FeatureSwitchProvider.LiveChat.UseLegacySystem
            });

            // Text values are copied from the fields when the menu is built, so GetLiveChatDetails
            // must have run first. Because the command observes the opening-hours property, a tap
            // outside opening hours fails CanExecute and OnMenuItemTappedAsync skips it.
            supportMenuItems.Add(new DetailedNavigationMenuItem
            {
                AutomationId = AutomationIdProvider.LegacyLiveChat,
                Text = _liveChatMenuItemText,
                DetailedText = _liveChatMenuItemDetailedText,
                SecondaryLinkText = _liveChatMenuItemSecondaryLinkText,
                Command = HandledByPrismAsync(LiveChatTappedAsync).ObservesCanExecute(() => IsWithinLegacyLiveChatOpeniningHours),
                IsVisible = FeatureSwitchProvider.LiveChat.ShowMenuItem && FeatureSwitchProvider.LiveChat.UseLegacySystem
            });

            supportMenuItems.Add(new NavigationMenuItem
            {
                AutomationId = AutomationIdProvider.Feedback,
                Text = _giveUsFeedback,
                Command = NavigateToPageCommand,
                CommandParameter = nameof(FeedbackCategoryPage),
                IsVisible = FeatureSwitchProvider.Feedback.ShowMenuItem
            });

            // No IsVisible is set here, so this item is kept or dropped by the item's default
            // IsVisible value.
            supportMenuItems.Add(new NavigationMenuItem
            {
                AutomationId = AutomationIdProvider.Settings,
                Text = _appPreferences,
                Command = HandledByPrismAsync(AppPreferencesTappedAsync)
            });

            supportMenuItems.Add(new NavigationMenuItem
            {
                AutomationId = AutomationIdProvider.Gyms,
                Text = _findAGym,
                Command = HandledByPrismAsync(HandleTapFindAGymAsync),
                IsVisible = FeatureSwitchProvider.Gym.ShowFindAGymMenuItem
            });

            supportMenuItems.Add(new NavigationMenuItem
            {
                AutomationId = AutomationIdProvider.OnlineShop,
                Text = _onlineShop,
                IsVisible = FeatureSwitchProvider.Other.ShowOnlineShopMenuItem,
                Command = HandledByPrismAsync(HandleTapOnlineShopAsync)
            });

            // Marked destructive and last in the group. It also relies on the default IsVisible.
            supportMenuItems.Add(new NavigationMenuItem
            {
                AutomationId = AutomationIdProvider.LogOut,
                Text = _logOut,
                Command = HandledByPrismAsync(LogOutAsync),
                IsDestructive = true,
                IsLastGroupItem = true
            });

            return supportMenuItems;
        }

        /// <summary>
        /// The buddy text and visibility, and the member's active status, must already be set by
        /// GetMemberAccountDetails; they are read only when the menu is built.
        /// </summary>
        private IEnumerable<NavigationMenuItem> CreateMembershipMenuItems()
        {
            return new List<NavigationMenuItem>
            {
                new NavigationMenuItem
                {
                    AutomationId = AutomationIdProvider.YourGymMembership,
                    Text = _yourGymMembershipTitle,
                    Command = HandledByPrismAsync(GymMembershipTappedAsync),
                    IsVisible = FeatureSwitchProvider.Membership.ShowGymMembershipMenuItem
                },
                new NavigationMenuItem
                {
                    AutomationId = AutomationIdProvider.BringABuddy,
                    Text = _buddyMenuItemText,
                    Command = NavigateToPageCommand,
                    CommandParameter = nameof(BringABuddyPage),
                    IsVisible = _showBuddyMenuItem
                },
                new NavigationMenuItem
                {
                    AutomationId = AutomationIdProvider.MemberBenefits,
                    Text = _memberBenefits,
                    Command = _memberIsActive ? HandledByPrismAsync(HandleTapMemberBenefitsAsync) : null,
                    IsLastGroupItem = true,
                    IsEnabled = _memberIsActive,
                    IsVisible = FeatureSwitchProvider.MemberBenefits.ShowMenuItem
                }
            };
        }

        /// <summary>
        /// The profile group holds a single item. When the ShowProfilePage switch is off, the group
        /// is empty and CreateMenu drops it.
        /// </summary>
        private IEnumerable<NavigationMenuItem> CreateProfileMenuItems()
        {
            return new List<NavigationMenuItem>
            {
                new NavigationMenuItem
                {
                    AutomationId = AutomationIdProvider.YourProfile,
                    Text = _yourProfileTitle,
                    Command = NavigateToPageCommand,
                    CommandParameter = nameof(ProfilePage),
                    IsVisible = FeatureSwitchProvider.Onboarding.ShowProfilePage
                }
            };
        }

        /// <summary>
        /// Only visible items are kept. For example, if two of three items have IsVisible true, the
        /// group holds those two.
        /// </summary>
        private static NavigationMenu CreateGroupItem(string title, IEnumerable<NavigationMenuItem> items)
        {
            var finalisedItems = items.Where(i => i.IsVisible).ToList();
            return new NavigationMenu(finalisedItems)
            {
                MenuTitle = title
            };
        }

        /// <summary>
        /// Static dispatcher for list taps. A null item, an item with no command, or a command
        /// whose CanExecute is false does nothing. It always completes with true.
        /// </summary>
        private static Task OnMenuItemTappedAsync(NavigationMenuItem menuItem)
        {
            if (menuItem?.Command != null && menuItem.Command.CanExecute(menuItem.CommandParameter))
            {
                menuItem.Command.Execute(menuItem.CommandParameter);
            }

            return Task.FromResult(true);
        }

        /// <summary>
        /// Goes to the gym membership page by name.
        /// </summary>
        private Task GymMembershipTappedAsync()
        {
            return OnNavigateRequest(nameof(GymMembershipPage));
        }

        private Task AppPreferencesTappedAsync()
        {
            return OnNavigateRequest(nameof(AppPreferencesPage), WellKnownUserEvents.AppPreferencesViewed);
        }

        /// <summary>
        /// Opens the help centre URL modally and tags the navigation with the help-centre-viewed
        /// event.
        /// </summary>
        private Task HelpCentreTappedAsync()
        {
            return OnNavigateModalRequest(_urlProvider.HelpCentreUrl, WellKnownUserEvents.AppHelpCentreViewed);
        }

        /// <summary>
        /// Opens whichever URL GetLiveChatDetails stored last, for either live chat mode.
        /// </summary>
        private Task LiveChatTappedAsync()
        {
            return OnNavigateModalRequest(_liveChatUrl);
        }

        private Task WhatsAppTappedAsync()
        {
            return _socialMediaFeedbackService.InitiateChatWithQuaveRaViaWhatsAppAsync();
        }

        private Task ViewPersonalDetailsAsync()
        {
            return OnNavigateRequest(nameof(PersonalDetailsPage));
        }

        /// <summary>
        /// Unlike the shop, the member benefits URL goes through the normal navigation request
        /// rather than the external one.
        /// </summary>
        private Task HandleTapMemberBenefitsAsync()
        {
            string pageUrl = _urlProvider.MemberBenefitsUrl;

            return OnNavigateRequest(pageUrl);
        }

        /// <summary>
        /// Opens the shop URL through the external navigation request.
        /// </summary>
        private Task HandleTapOnlineShopAsync()
        {
            var navigationUrl = _urlProvider.ShopUrl;

            return OnNavigateExternalRequestAsync(navigationUrl);
        }

        /// <summary>
        /// Opens the gyms URL modally, passing one navigation parameter that identifies this page
        /// as the source.
        /// </summary>
        private Task HandleTapFindAGymAsync()
        {
            var url = _urlProvider.GymsUrl;
            const string utmParamId = "utmCampaign";
            const string utmParamCampaign = "Accountpage_find_gym_cta";

            return OnNavigateModalRequest(url, new NavigationParameters
            {
                { $"{utmParamId}", $"{utmParamCampaign}" }
            });
        }

        /// <summary>
        /// Asks for confirmation first. Cancel does nothing; confirm runs the logout callback.
        /// </summary>
        private Task LogOutAsync()
        {
            return PopupDialogService.ConfirmAsync(
                _logOut,
                _logOutDialogMessage,
                _logOut,
                async () =>
                {
                    // The logout must finish before navigating, so the login page does not open
                    // while the session is still active.
                    await _logOutService.LogoutAsync(true);
                    await NavigateToLoginPage();
                },
                _cancel);
        }

        /// <summary>
        /// Loads member and membership together. Returns false when either result is null or the
        /// token was cancelled, either by a newer call or because the page went inactive. The
        /// caller shows NoDataPage on false unless the load was cancelled.
        /// </summary>
        private async Task<bool> GetMemberAccountDetails()
        {
            // Cancels any earlier load still in flight, so only the newest load can fill in the
            // fields.
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource = new CancellationTokenSource();

            var cancellationToken = _cancellationTokenSource.Token;

            // Member and membership requests start together and share the token, so one
            // cancellation stops both.
            var currentMember = _memberClient.GetMemberDetailsAsync(cancellationToken);
            var currentMembership = _membershipClient.GetMembershipDetailsAsync(cancellationToken);

            await FireAndForgetStatusHelper.WhenAll(currentMember, currentMembership);

            // Either null result, or a cancellation after the requests finish, returns false
            // without touching any field. The header and menu keep their previous values.
            if (cancellationToken.IsCancellationRequested || currentMember.Result == null || currentMembership.Result == null)
            {
                return false;
            }

            // The name format gets first name and last name as arguments 0 and 1. With a format of
            // "{0} {1}", Ann and Lee become "Ann Lee".
            FullName = string.Format(_nameFormat, currentMember.Result.PersonalDetails.FirstName, currentMember.Result.PersonalDetails.LastName);
            _memberEmailAddress = currentMember.Result.PersonalDetails.ContactDetails?.EmailAddress;
            // Any status other than Active disables member benefits.
            _memberIsActive = currentMember.Result.MemberStatus == MemberStatus.Active;

            // Buddy details run before live chat, and live chat in non-legacy mode needs FullName
            // and the email address set just above.
            await GetMemberBuddyDetails();
            await GetLiveChatDetails();

            _initialLoadComplete = true;

            return true;
        }

        /// <summary>
        /// Does nothing when the bring-a-buddy switch is off, so the buddy item keeps its previous
        /// text and visibility.
        /// </summary>
        private async Task GetMemberBuddyDetails()
        {
            if (!FeatureSwitchProvider.BringABuddy.ShowMenuItem)
            {
                return;
            }

            var memberCanInviteBuddy = await _buddyService.CanMemberInviteBuddy();
            var memberCanRemoveBuddy = await _buddyService.CanMemberRemoveBuddy();

            // The item is shown if an upgrade is available, or the member can invite or can remove
            // a buddy. Nothing here sets it back to false.
            if (Premium.IsUpgradeAvailable
                || memberCanInviteBuddy
                || memberCanRemoveBuddy)
            {
                _showBuddyMenuItem = true;
            }

            if (_showBuddyMenuItem)
            {
                // A member who can remove a buddy already has one, so the item names that buddy.
                // Otherwise it shows the generic invite text.
                if (!memberCanRemoveBuddy)
                {
                    _buddyMenuItemText = _bringABuddyMenuItem;
                }
                else
                {
                    var currentBuddy = await _buddyService.GetCurrentBuddy();
                    var buddyName = _buddyService.FormatCurrentBuddyName(currentBuddy, _buddyServiceText);
                    _buddyMenuItemText = string.Format(_yourGymBuddy, buddyName);
                }
            }
        }

        /// <summary>
        /// Fills the live chat text fields and _liveChatUrl for whichever live chat mode is
        /// switched on.
        /// </summary>
        private async Task GetLiveChatDetails()
        {
            if (!FeatureSwitchProvider.LiveChat.ShowMenuItem)
            {
                return;
            }

            // Legacy mode fetches opening hours from the help client and builds status text.
            // Non-legacy mode only builds a URL.
            if (FeatureSwitchProvider.LiveChat.UseLegacySystem)
            {
                _liveChatMenuItemText = _liveChatTitle;
                _liveChatMenuItemSecondaryLinkText = _liveChatActionText;

                var liveChat = await _helpClient.GetLiveChatAsync();
                _liveChatUrl = liveChat?.Url;
                // A null chat result or a missing URL counts as unavailable. The item then shows
                // the not-available text and stays untappable.
                if (_liveChatUrl != null)
                {
                    // Besides the open/closed flag, this returns either the current window or the
                    // next upcoming window through the out parameters.
                    IsWithinLegacyLiveChatOpeniningHours = IsLiveChatOpenNow(liveChat, out var openTime, out var closeTime);

                    var shortTimeFormat = _shortTime;
                    var longDayFormat = _longDay;

                    // The day name is only used when chat is closed, to say which day it opens
                    // next.
                    var openDayText = openTime.ToString(longDayFormat, null);
                    var openTimeText = openTime.TimeOfDay.ToString(shortTimeFormat, null);
                    var closeTimeText = closeTime.TimeOfDay.ToString(shortTimeFormat, null);

                    // When open, the text shows today's open and close times. When closed, it
                    // shows the next opening day with its times. For example, on Saturday with
                    // Monday hours of 09:00 to 17:00, the text names Monday, 09:00 and 17:00.
                    var availableText = IsWithinLegacyLiveChatOpeniningHours
                        ? string.Format(_liveChatAvailable, openTimeText, closeTimeText)
                        : string.Format(_liveChatAvailableWithDay, openDayText, openTimeText, closeTimeText);

                    _liveChatMenuItemDetailedText = availableText;
                }
                else
                {
                    // Resetting the flag keeps a stale open state from a previous load from
                    // leaving the item tappable.
                    IsWithinLegacyLiveChatOpeniningHours = false;
                    _liveChatMenuItemDetailedText = _liveChatNotAvailable;
                }
            }
            else
            {
                // Fills the channelId, name and email template variables into the live chat server
                // URL. The email may be null if the member has no contact details.
                _liveChatUrl = _urlHelper.ResolveUrlTemplateVariables(_urlProvider.LiveChatServerUrl,
                    new UrlTemplateVariables{
                        { "channelId",  _appConfiguration.LiveChat.ChannelId },
                        { "name", FullName },
                        { "email", _memberEmailAddress }
                    });
            }
        }

        /// <summary>
        /// Builds every opening window from seven days before today up to six days after, then
        /// either finds the window that contains now or picks the one that opens soonest.
        /// </summary>
        private bool IsLiveChatOpenNow(QuaveRa.Api.Contracts.V1.LiveChatData liveChat,
            out ZonedDateTime openTime, out ZonedDateTime closeTime)
        {
            // The app's time zone is used to pick calendar dates and to express the resulting
            // times.
            var timeZone = _dateProvider.GetCurrentDateTimeZone();
            var currentTime = _dateProvider.GetCurrentDateTimeInstant().InZone(timeZone).ToInstant();
            // Default results for when no upcoming window exists, such as empty opening hours. The
            // open time is now, the close time is now plus 23 hours, and the method returns false.
            openTime = currentTime.InZone(timeZone);
            closeTime = currentTime.InZone(timeZone) + Duration.FromHours(23);

            // The seven-day look-back makes sure a window that started on an earlier date is still
            // in the list.
            var startTime = currentTime.InZone(timeZone).Date - Period.FromDays(7);
            var upcomingOpenTimes = new List<(Instant, Instant)>();
            for (var i = 0; i < 14; i++)
            {
                // Each calendar date from the app zone is turned into midnight in the chat
                // service's own time zone. Weekday matching then follows the service's calendar.
                var dayTime = (startTime + Period.FromDays(i)).AtStartOfDayInZone(liveChat.TimeZone);
                
                foreach (var operationalHour in liveChat.OperationalHours)
                {
                    if (operationalHour.DayOfWeek != dayTime.DayOfWeek)
                    {
                        continue;
                    }

                    // An open or close time of day becomes an offset from that midnight.
                    var thisOpenTime = dayTime + Duration.FromNanoseconds(operationalHour.OpenTime.NanosecondOfDay);
                    var thisCloseTime = dayTime + Duration.FromNanoseconds(operationalHour.CloseTime.NanosecondOfDay);
                    // Windows are stored as instants, so the comparisons below do not depend on
                    // any time zone.
                    upcomingOpenTimes.Add((thisOpenTime.WithZone(timeZone).ToInstant(), thisCloseTime.WithZone(timeZone).ToInstant()));
                }
            }

            // Starts at the largest duration, so the first window that has not yet opened always
            // becomes the best candidate.
            var bestWaitTime = Duration.MaxValue;
            foreach (var (upcomingOpenTime, upcomingClosingTime) in upcomingOpenTimes)
            {
                // Windows that have already closed are skipped, including the ones from the
                // look-back days.
                if (currentTime >= upcomingClosingTime)
                {
                    continue;
                }

                // Returns at the first window containing now. For example, Tuesday 10:00 inside
                // Tuesday 09:00 to 17:00 returns true with those two times.
                if (currentTime >= upcomingOpenTime && currentTime < upcomingClosingTime)
                {
                    openTime = upcomingOpenTime.InZone(timeZone);
                    closeTime = upcomingClosingTime.InZone(timeZone);
                    return true;
                }
                
                // Only windows that open in the future reach this point. For example, Saturday
                // 10:00 against Monday 09:00 gives a wait of 47 hours, and a smaller wait replaces
                // the current best.
                var waitTime = upcomingOpenTime - currentTime;
                if (waitTime >= bestWaitTime)
                {
                    continue;
                }

                bestWaitTime = waitTime;
                openTime = upcomingOpenTime.InZone(timeZone);
                closeTime = upcomingClosingTime.InZone(timeZone);
            }

            // No window was open: the out values hold the soonest upcoming window, or the defaults
            // if there was none.
            return false;
        }

        /// <summary>
        /// Skipped when the inbox switch is off, matching the constructor's conditional
        /// subscription.
        /// </summary>
        private void TriggerInboxCheck()
        {
            if (FeatureSwitchProvider.Braze.ShowInboxMenuItem)
            {
                UpdateInboxMenuItem();
            }
        }

        /// <summary>
        /// Also the handler for inbox change events. It always completes straight away.
        /// </summary>
        private Task UpdateInboxMenuItem()
        {
            // Flattens all groups to find the inbox item. When Menus is null, or the item was
            // filtered out, nothing is found and nothing changes.
            var inboxItem = (Menus?.SelectMany(n => n).FirstOrDefault(m => m.AutomationId == AutomationIdProvider.Inbox));
            if (inboxItem is BadgeNavigationMenuItem inboxBadgeItem)
            {
                if (_messagingService.HasUnreadInboxMessages)
                {
                    // Shows the count, for example "3" for three unread messages. When nothing is
                    // unread only the visibility changes, and the old count text stays hidden.
                    inboxBadgeItem.BadgeText = _messagingService.UnreadInboxMessagesCount.ToString();
                    inboxBadgeItem.BadgeTextVisible = true;
                }
                else
                {
                    inboxBadgeItem.BadgeTextVisible = false;
                }
            }
            
            return Task.CompletedTask;
        }
    }
}
