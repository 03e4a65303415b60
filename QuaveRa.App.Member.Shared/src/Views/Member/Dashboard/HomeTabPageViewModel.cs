/*
 * Drives a home dashboard whose tiles are produced by a set of visibility rules and then sorted
 * into "you", "your gym" and "your health" collections, or all into the "you" collection when the
 * single-column switch is on. The constructor wires event subscriptions according to feature
 * switches and restores the last tab from the dashboard session cache. Each normal navigation
 * applies an optional "Tab" parameter and then starts InitialiseDashboard without awaiting it.
 * That step loads the member and membership, runs the rules on the first pass or only asks tiles
 * to refresh on later passes, and then shows at most one popup before revealing the QR-code
 * button. The member and membership fields are shared by the rule run, the refresh handler and the
 * QR-button check.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.AppModels.Membership;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Factories.Popups;
using QuaveRa.App.Member.Shared.Helpers.DashboardTiles;
using QuaveRa.App.Member.Shared.Models.Events;
using QuaveRa.App.Member.Shared.Providers.MemberSettings;
using QuaveRa.App.Member.Shared.Services.Cache;
using QuaveRa.App.Member.Shared.Services.Membership;
using QuaveRa.App.Member.Shared.Services.Messaging;
using QuaveRa.App.Member.Shared.Services.Tracking;
using QuaveRa.App.Member.Shared.Services.Tracking.Performance;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.Services.UI;
using QuaveRa.App.Member.Shared.WellKnown;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.Views.Member.Account.Inbox;
using QuaveRa.App.Member.Shared.Views.Member.GymEntry;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard
{
    [ResourceClass(Category = "MemberDashboardPageText")]
    public class HomeTabPageViewModel : ViewModelBase
    {
        private const int InitialPopupAlertsMillisecondDelay = 500;
        /// <summary>
        /// Milliseconds that ShowQrCodeFabDelayedAsync waits before it shows and expands the
        /// QR-code button.
        /// </summary>
        private const int InitialQrCodeExpansionMillisecondDelay = 500;

        // services injected
        private readonly ICachedBookingClient _cachedBookingClient;
        private readonly ICachedMemberClient _memberClient;
        private readonly ICachedMessagesClient _messagesClient;
        private readonly ICachedMembershipClient _membershipClient;
        /// <summary>
        /// Every rule here runs concurrently on each rule pass, and each result is routed into one
        /// of the tab collections by UpdateTileCollection.
        /// </summary>
        private readonly ITileVisibilityRule[] _visibilityRules;
        /// <summary>
        /// Its visible-element list is cleared at the start of every rule pass in
        /// RunTileVisibilityRules.
        /// </summary>
        private readonly IUITestHelperService _elementVisibilityService;
        private readonly IShowUpgradeService _showUpgradeService;
        private readonly IMessagingService _messagingService;
        private readonly IMemberSettingsProvider _memberSettingsProvider;
        private readonly IDelayService _delayService;
        /// <summary>
        /// Dashboard state read and written here: the selected tab, the visit count and whether a
        /// popup has already been shown. Because the popup flag lives on this object, a popup is
        /// offered only while that flag is still false.
        /// </summary>
        private readonly DashboardCache _session;
        private readonly IDashboardConfigProvider _dashboardConfigProvider;
        private readonly ITileVisibilityHelper _tileVisibilityHelper;
        private readonly IPopupRequestFactory _popupRequestFactory;

        /// <summary>
        /// Null until InitialiseDashboard or RefreshDashboardRequest has loaded it. This is why
        /// ProcessVisibilityTilesRules returns early on null, since an event can arrive before the
        /// first load.
        /// </summary>
        private MemberDetails _member;
        private Membership _membership;
        private string _pageTitle;
        /// <summary>
        /// Makes only the first InitialiseDashboard run the full rule pass. Later passes just
        /// publish RefreshTileEvent and keep the collections already filled.
        /// </summary>
        private bool _hasRunTileVisibilityRulesFirstTime;
        /// <summary>
        /// Filled from rule tasks on pool threads through UpdateTileCollection, never replaced by
        /// this class.
        /// </summary>
        private ObservableCollection<TileDetails> _tilesYou = new ObservableCollection<TileDetails>();
        private ObservableCollection<TileDetails> _tilesYourGym = new ObservableCollection<TileDetails>();
        private ObservableCollection<TileDetails> _tilesYourHealth = new ObservableCollection<TileDetails>();
        /// <summary>
        /// Flat list of every rule result from the current pass, replaced with an empty list at the
        /// start of each pass.
        /// </summary>
        private IList<TileDetails> _tiles;
        private bool _hasUnreadInboxMessages;
        private bool _isQrCodeFabVisible;
        private bool _isQrCodeFabExpanded;
        private bool _isQrCodeFabEnabled;
        /// <summary>
        /// Gates QrCodeFabTappedCommand through ObservesCanExecute. It turns false while the QR
        /// page is opening and true again on the next navigation to this page or if opening throws.
        /// </summary>
        private bool _canOpenQrCodePage;
        private bool _isSingleColumn;
        private bool _isHealthTabEnabled;
        private DelegateCommand<string> _selectTabCommand;
        private string _selectedTab;
        /// <summary>
        /// Set by DashboardUpdatedEvent and consumed by the next OnNavigatedToAsync, which then
        /// reloads the root page instead of doing its normal work.
        /// </summary>
        private bool _needsFullRefresh;

        [ResourceString]
        public override string PageTitle
        {
            get => _pageTitle;
            set
            {
                // Ordinal comparison, so only an exact change of text raises PropertyChanged.
                if (string.Equals(_pageTitle, value, StringComparison.Ordinal))
                    return;
                _pageTitle = value;
                OnPropertyChanged(nameof(PageTitle));
            }
        }

        private bool HasRunTileVisibilityRulesFirstTime
        {
            get => _hasRunTileVisibilityRulesFirstTime;
            set
            {
                if (_hasRunTileVisibilityRulesFirstTime == value)
                    return;
                _hasRunTileVisibilityRulesFirstTime = value;
                OnPropertyChanged(nameof(HasRunTileVisibilityRulesFirstTime));
            }
        }

        /// <summary>
        /// ObservableCollection does not override Equals, so these setters compare references:
        /// assigning the same instance raises nothing, while any other instance is stored and
        /// notified.
        /// </summary>
        public ObservableCollection<TileDetails> TilesYou { get => _tilesYou; set { if (Equals(TilesYou, value)) return; _tilesYou = value; OnPropertyChanged(nameof(TilesYou)); } }
        public ObservableCollection<TileDetails> TilesYourGym { get => _tilesYourGym; set { if (Equals(TilesYourGym, value)) return; _tilesYourGym = value; OnPropertyChanged(nameof(TilesYourGym)); } }
        public ObservableCollection<TileDetails> TilesYourHealth { get => _tilesYourHealth; set { if (Equals(TilesYourHealth, value)) return; _tilesYourHealth = value; OnPropertyChanged(nameof(TilesYourHealth)); } }

        /// <summary>
        /// RunTileVisibilityRules assigns a new list on each pass, so listeners receive a
        /// PropertyChanged even when the contents look the same.
        /// </summary>
        public IList<TileDetails> Tiles { get => _tiles; private set { if (Equals(Tiles, value)) return; _tiles = value; OnPropertyChanged(nameof(Tiles)); } }

        public bool HasUnreadInboxMessages
        {
            get => _hasUnreadInboxMessages;
            set
            {
                if (_hasUnreadInboxMessages == value)
                    return;
                _hasUnreadInboxMessages = value;
                OnPropertyChanged(nameof(HasUnreadInboxMessages));
            }
        }

        public bool IsQrCodeFabVisible
        {
            get => _isQrCodeFabVisible;
            set
            {
                if (_isQrCodeFabVisible == value)
                    return;
                _isQrCodeFabVisible = value;
                OnPropertyChanged(nameof(IsQrCodeFabVisible));
            }
        }

        public bool IsQrCodeFabExpanded
        {
            get => _isQrCodeFabExpanded;
            set
            {
                if (_isQrCodeFabExpanded == value)
                    return;
                _isQrCodeFabExpanded = value;
                OnPropertyChanged(nameof(IsQrCodeFabExpanded));
            }
        }

        public bool IsQrCodeFabEnabled
        {
            get => _isQrCodeFabEnabled;
            set
            {
                if (_isQrCodeFabEnabled == value)
                    return;
                _isQrCodeFabEnabled = value;
                OnPropertyChanged(nameof(IsQrCodeFabEnabled));
            }
        }

        public bool CanOpenQrCodePage
        {
            get => _canOpenQrCodePage;
            set
            {
                if (_canOpenQrCodePage == value)
                    return;
                _canOpenQrCodePage = value;
                OnPropertyChanged(nameof(CanOpenQrCodePage));
            }
        }

        /// <summary>
        /// Assigned only when the QR-button switch is on, and otherwise left null, as is
        /// ScrollViewNotificationCommand.
        /// </summary>
        public ICommand QrCodeFabTappedCommand { get; }

        public bool IsSingleColumn
        {
            get => _isSingleColumn;
            set
            {
                if (_isSingleColumn == value)
                    return;
                _isSingleColumn = value;
                OnPropertyChanged(nameof(IsSingleColumn));
            }
        }

        public bool IsHealthTabEnabled
        {
            get => _isHealthTabEnabled;
            set
            {
                if (_isHealthTabEnabled == value)
                    return;
                _isHealthTabEnabled = value;
                OnPropertyChanged(nameof(IsHealthTabEnabled));
            }
        }

        public ICommand ScrollViewNotificationCommand { get; }

        /// <summary>
        /// Assigned only when the inbox tab button switch is on, and otherwise null.
        /// </summary>
        public ICommand InboxTappedCommand { get; }

        public DelegateCommand<string> SelectTabCommand { get => _selectTabCommand; private set { if (Equals(SelectTabCommand, value)) return; _selectTabCommand = value; OnPropertyChanged(nameof(SelectTabCommand)); } }

        public string SelectedTab
        {
            get => _selectedTab;
            set
            {
                if (string.Equals(_selectedTab, value, StringComparison.Ordinal))
                    return;
                _selectedTab = value;
                // Runs before PropertyChanged, so the session already holds the new tab when
                // listeners react.
                OnSelectedTabChanged();
                OnPropertyChanged(nameof(SelectedTab));
            }
        }

        public HomeTabPageViewModel(ICachedBookingClient cachedBookingClient,
                                    ICachedMemberClient memberClient,
                                    ICachedMembershipClient membershipClient,
                                    ICachedMessagesClient messagesClient,
                                    ITileVisibilityRule[] visibilityRules,
                                    IUITestHelperService elementVisibilityService,
                                    IShowUpgradeService showUpgradeService,
                                    IMessagingService messagingService,
                                    IMemberSettingsProvider memberSettingsProvider,
                                    IDelayService delayService,
                                    ISessionCache sessionCache,
                                    IDashboardConfigProvider dashboardConfigProvider,
                                    ITileVisibilityHelper tileVisibilityHelper,
                                    IPopupRequestFactory popupRequestFactory,
                                    IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            _messagesClient = messagesClient;
            _cachedBookingClient = cachedBookingClient;
            _memberClient = memberClient;
            _membershipClient = membershipClient;
            _visibilityRules = visibilityRules;
            _elementVisibilityService = elementVisibilityService;
            _showUpgradeService = showUpgradeService;
            _messagingService = messagingService;
            _memberSettingsProvider = memberSettingsProvider;
            _delayService = delayService;
            _session = sessionCache.Dashboard;
            _dashboardConfigProvider = dashboardConfigProvider;
            _tileVisibilityHelper = tileVisibilityHelper;
            _popupRequestFactory = popupRequestFactory;

            // This event only sets a flag, so the reload waits for the next navigation; the three
            // handlers below it refresh at once.
            SubscribeToEvent<DashboardUpdatedEvent>(DashboardUpdateRequest);
            SubscribeToEvent<MemberAccountDetailsResetEvent>(RefreshDashboardRequest);
            SubscribeToEvent<BuddyUpdatedEvent>(RefreshDashboardRequest);
            SubscribeToEvent<ActivityUpdatedEvent, ScheduledActivityUpdatedEventArgs>(RefreshDashboardRequest);

            // A deep link is acted on only while this page is active. It reuses the navigation
            // path, so its "Tab" parameter is applied the same way as a normal navigation.
            SubscribeToEvent<DeepLinkToTabEvent, INavigationParameters>(
                n =>
                    {
                        if (IsActive)
                            OnNavigatedTo(n);
                        return Task.CompletedTask;
                    }, ThreadOption.UIThread);

            // Training plan changes cause a refresh only when both the onboarding and the
            // training-plan switches are on.
            if (FeatureSwitchProvider.Onboarding.IsAnySwitchEnabled && FeatureSwitchProvider.Training.Plans.IsAnySwitchEnabled)
            {
                SubscribeToEvent<Events.TrainingPlans.TrainingPlanChangedEvent>(RefreshDashboardRequest);
            }

            if (FeatureSwitchProvider.Braze.ShowInboxTabButton)
            {
                InboxTappedCommand = HandledByPrismAsync(InboxTappedAsync);
                SubscribeToEvent<InboxMessagesChangedEvent>(CheckForInboxMessages);
            }

            if (FeatureSwitchProvider.Braze.ShowMemberTile ||
                FeatureSwitchProvider.Braze.ShowNotificationTile ||
                FeatureSwitchProvider.Braze.ShowHeroTile)
            {
                // Reruns the rules when dashboard messages change, under the same three switches
                // that CheckForDashboardMessages checks.
                SubscribeToEvent<DashboardMessagesChangedEvent>(ProcessVisibilityTilesRules);
            }

            if (FeatureSwitchProvider.Gym.Access.ShowQRCodeFAB)
            {
                // The button starts hidden, collapsed and disabled. ShowQrCodeFabDelayedAsync or a
                // QrCodeFabEvent changes these flags later.
                IsQrCodeFabVisible = false;
                IsQrCodeFabExpanded = false;
                IsQrCodeFabEnabled = false;
                QrCodeFabTappedCommand = HandledByPrismAsync(QrCodeFabTappedAsync).ObservesCanExecute(() => CanOpenQrCodePage);
                ScrollViewNotificationCommand = HandledByPrism<object>(ScrollViewNotificationAsync);
                // Delivered on the publisher's thread because HandleQrCodeFabEvent moves to the UI
                // thread itself.
                SubscribeToEvent<QrCodeFabEvent, QrCodeFabEventArgs>(HandleQrCodeFabEvent, ThreadOption.PublisherThread);
            }

            IsSingleColumn = FeatureSwitchProvider.Other.ShowSingleColumnDashboard;
            // The health tab is only enabled in the multi-column layout, even when its own switch
            // is on.
            IsHealthTabEnabled = FeatureSwitchProvider.Health.ShowSubTab && !IsSingleColumn;
            SelectTabCommand = HandledByPrism<string>(SelectTab);
            // Restores the last tab kept in the session, defaulting to "YOU". Since SelectTab also
            // posts a view event, building this view model posts one.
            SelectTab(_session.SelectedTab ?? "YOU");
        }

        private void SelectTab(string tab)
        {
            SelectedTab = tab;
            LogNavigatedTab();
        }

        private void LogNavigatedTab()
        {
            // A tab name other than these three posts no event.
            switch (SelectedTab)
            {
                case "YOU":
                    UserEventService.PostEvent(WellKnownUserEvents.AppYouFeedViewed);
                    break;
                case "HEALTH":
                    UserEventService.PostEvent(WellKnownUserEvents.AppYouHealthViewed);
                    break;
                case "YOURGYM":
                    UserEventService.PostEvent(WellKnownUserEvents.AppYouGymViewed);
                    break;
            }
        }

        protected override async Task HandleForegroundPushNotificationAsync(PushNotificationData data)
        {
            await base.HandleForegroundPushNotificationAsync(data);

            // Check if this is a ParticipationMovedUp notification
            if (data.HandlerKey == Enums.PushNotificationHandlerKeys.ParticipationMovedUp)
            {
                // Trigger refresh on this page
                await RefreshDashboardRequest();
            }
        }

        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            // The tracking id is closed by RecordEventEnd at the end of the normal path.
            var trackingId = PerformanceTracker.RecordEventStartOnUiThread(PerformanceTrackingEvents.HomeTabPageOnNavigatedTo);

            // Check if we need a full dashboard refresh (triggered by certain events)
            if (_needsFullRefresh)
            {
                // Cleared before the reload so the next navigation takes the normal path. The
                // early return skips the visit count, parameter handling and initialisation.
                _needsFullRefresh = false;
                // Force a complete dashboard reload to get fresh data
                await OnNavigateRootRequest("HomeTabPage");
                return;
            }

            // Counts only normal navigations, not those that take the full-refresh branch.
            _session.VisitCount++;

            await base.OnNavigatedToAsync(parameters);

            // Lets the QR button open its page again after QrCodeFabTappedAsync disabled it on the
            // way out.
            CanOpenQrCodePage = true;

            if (parameters is not null)
            {
                // Only a tab that HomeTabIdProvider accepts is applied; any other value leaves the
                // current tab as it is.
                if (parameters.TryGetValue("Tab", out string selectedTab) && HomeTabIdProvider.IsValidTab(selectedTab))
                {
                    SelectTab(selectedTab);
                }

                // An ArgumentNullException from reading the mode or from the upgrade navigation is
                // swallowed, so the rest of the navigation still runs.
                try
                {
                    if (parameters.GetNavigationMode() == NavigationMode.Back)
                    {
                        await _showUpgradeService.NavigateToUpgradeBrowser(parameters, OnNavigateRequest);
                    }
                }
                catch (ArgumentNullException)
                {
                }
            }

            // Started without awaiting, so the timings recorded below cover only the navigation
            // work, not the data loading.
            FireAndForgetStatusHelper.Run(InitialiseDashboard());

            PerformanceTracker.RecordEventEnd(trackingId);
            PerformanceTracker.RecordPageNavigationEnd(nameof(HomeTabPage));
        }

        private Task InboxTappedAsync()
            => OnNavigateModalRequest(nameof(InboxPage));

        private async Task QrCodeFabTappedAsync()
        {
            // Disabled while the page opens so a second tap cannot open it twice. After a
            // successful open it stays false until the next OnNavigatedToAsync.
            CanOpenQrCodePage = false;
            try
            {
                await OnNavigateModalRequest(nameof(GymEntryQrCodePage),
                    WellKnownUserEvents.AppQrCodeViewed);
            }
            catch (Exception)
            {
                // Re-enabled on failure before rethrowing. The pressed count below is then
                // skipped, so it only counts successful opens.
                CanOpenQrCodePage = true;
                throw;
            }
            await _memberSettingsProvider.UpdateSettingsAsync(s => s.QrCodeFloatingActionButtonPressedCount++);
        }

        private void ScrollViewNotificationAsync(object value)
        {
            switch (value)
            {
                // Only an int offset acts; any other value is ignored. For example, -12 expands
                // the button, while 30 or 0 collapses it.
                case int offset:
                    // When the user is scrolling down, the scroll offset increases (positive).
                    // When the user is scrolling back up, the scroll offset decreases (negative)
                    IsQrCodeFabExpanded = offset < 0;
                    break;
            }
        }

        private Task DisplayPopupAlerts()
        {
            // Runs on a pool thread, so navigation and task popups are moved to the UI thread
            // explicitly.
            return Task.Run(async () =>
                                {
                                    bool showQrCodeTab = true;

                                    try
                                    {
                                        // At most one request is fetched, and only while the
                                        // session says no popup has been shown yet.
                                        if (_session.HasDisplayedAnAlert == false)
                                        {
                                            IPopupRequest request = await _popupRequestFactory.GetPopupRequest();

                                            if (request is NavigationPopupRequest navRequest)
                                            {
                                                await ExecuteOnUIThreadAsync(async () => await OnNavigateModalRequest(navRequest.PageName, navRequest.NavigationParameters));
                                                _session.HasDisplayedAnAlert = true;

                                                // A modal page has just opened, so the QR button is
                                                // not revealed. A task popup below leaves it to be
                                                // revealed.
                                                showQrCodeTab = false;
                                            }
                                            else if (request is ExecuteTaskPopupRequest taskRequest)
                                            {
                                                await ExecuteOnUIThreadAsync(async () => await taskRequest.Func());
                                                _session.HasDisplayedAnAlert = true;
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        if (showQrCodeTab)
                                        {
                                            // Runs in finally, so the button is still revealed if
                                            // the factory or a task popup throws. If the modal
                                            // navigation throws, showQrCodeTab is still true as
                                            // well.
                                            await ShowQrCodeFabDelayedAsync();
                                        }
                                    }
                                });
        }

        private async Task ShowQrCodeFabDelayedAsync()
        {
            // Reads _member, which InitialiseDashboard has loaded before starting
            // DisplayPopupAlerts. Only active or non-renewing members get the button.
            if ((_member.MemberStatus == MemberStatus.Active || _member.MemberStatus == MemberStatus.NonRenewing) && FeatureSwitchProvider.Gym.Access.ShowQRCodeFAB)
            {
                await _delayService.Delay(InitialQrCodeExpansionMillisecondDelay);
                IsQrCodeFabVisible = true;
                IsQrCodeFabExpanded = true;
                IsQrCodeFabEnabled = true;
                TrackingAppCenterService.TrackCustomEvent("QRCodeFAB Available");
            }
        }

        /// <summary>
        /// Handles QR Code FAB events for show, hide, disable, and enable.
        /// </summary>
        public async Task HandleQrCodeFabEvent(QrCodeFabEventArgs args)
        {
            await ExecuteOnUIThreadAsync(() =>
            {
                // Each nullable flag is applied only when it has a value. For example, IsVisible
                // false with the others null hides the button and leaves its expanded and enabled
                // state unchanged.
                if (args.IsVisible.HasValue)
                {
                    IsQrCodeFabVisible = args.IsVisible.Value;
                }
            
                if (args.IsExpanded.HasValue)
                {
                    IsQrCodeFabExpanded = args.IsExpanded.Value;
                }
            
                if (args.IsEnabled.HasValue)
                {
                    IsQrCodeFabEnabled = args.IsEnabled.Value;
                }
            });
        }

        private Task InitialiseDashboard()
        {
            // Runs on a pool thread. Member and membership are loaded one after the other, and the
            // rules and popups that follow read both.
            return Task.Run(async () =>
                {
                    _member = await _memberClient.GetMemberDetailsAsync();
                    _membership = await _membershipClient.GetMembershipDetailsAsync();

                    if (FeatureSwitchProvider.Braze.IsAnySwitchEnabled)
                    {
                        if (FeatureSwitchProvider.Braze.ShowInboxMenuItem)
                        {
                            // Only reads the messaging service's flag, so starting it without
                            // awaiting costs nothing here.
                            FireAndForgetStatusHelper.Run(CheckForInboxMessages());
                        }

                        CheckForDashboardMessages();
                    }

                    // The flag is set before the rule pass starts, so a navigation arriving during
                    // the first pass only publishes a refresh.
                    if (HasRunTileVisibilityRulesFirstTime == false)
                    {
                        HasRunTileVisibilityRulesFirstTime = true;
                        FireAndForgetStatusHelper.Run(ProcessVisibilityTilesRules());
                    }
                    else
                    {
                        PublishRefreshTileEvent();
                    }

                    // Popups come last, so the QR-button member check sees the member loaded
                    // above.
                    FireAndForgetStatusHelper.Run(DisplayPopupAlerts());
                });
        }

        private Task ProcessVisibilityTilesRules()
        {
            // Guards against events that arrive before the first member load, when no rules can
            // run.
            if (_member is null)
            {
                return Task.CompletedTask;
            }

            return Task.Run(
                async () =>
                    {
                        // DashboardTilesReadyEvent is published before the rules run, and
                        // RefreshTileEvent only after every rule task has finished.
                        EventAggregator.GetEvent<DashboardTilesReadyEvent>().Publish();
                        await RunTileVisibilityRules();
                        PublishRefreshTileEvent();
                    });
        }

        /// <summary>
        /// Publishing is marshalled to the UI thread because its callers run on pool threads.
        /// </summary>
        public void PublishRefreshTileEvent() => ExecuteOnUIThread(() => EventAggregator.GetEvent<RefreshTileEvent>().Publish());

        private Task CheckForInboxMessages()
        {
            // Copies the messaging service's current flag synchronously, with nothing awaited.
            HasUnreadInboxMessages = _messagingService.HasUnreadInboxMessages;
            return Task.CompletedTask;
        }

        private void CheckForDashboardMessages()
        {
            if (FeatureSwitchProvider.Braze.ShowMemberTile ||
                FeatureSwitchProvider.Braze.ShowNotificationTile ||
                FeatureSwitchProvider.Braze.ShowHeroTile)
            {
                // The refresh is not awaited. Changed messages reach the tiles through
                // DashboardMessagesChangedEvent, which the constructor subscribes under the same
                // three switches.
                FireAndForgetStatusHelper.Run(_messagingService.RefreshAsync());
            }
        }

        private Task RunTileVisibilityRules()
        {
            _elementVisibilityService.ClearVisibleElementList();

            Tiles = new List<TileDetails>();

            // When the helper rejects the member and membership, no rule runs and Tiles stays
            // empty for this pass.
            if (_tileVisibilityHelper.IsValidVisibilitySettings(_member, _membership))
            {
                var settings = new TileVisibilitySettings { Member = _member, MembershipLevel = _membership.Level };

                // Each rule gets its own pool task. The helper's ordering sets the start order
                // only; results reach UpdateTileCollection in completion order.
                var runTasks = _tileVisibilityHelper.OrderVisibilityRules(_visibilityRules).Select(
                    rule => Task.Run(async () =>
                        {
                            TileDetails result;

                            try
                            {
                                result = await rule.Run(settings);
                            }
                            catch
                            {
                                // A failing rule falls back to its own Details object, marked
                                // hidden and errored, so its tile is still placed but not shown.
                                result = rule.Details;
                                result.IsVisible = false;
                                result.HadError = true;
                            }

                            UpdateTileCollection(result);
                        }));

                // Completes only once every rule task has finished, which lets
                // ProcessVisibilityTilesRules publish the refresh after the whole pass.
                return Task.WhenAll(runTasks);
            }

            return Task.CompletedTask;
        }

        private Task DashboardUpdateRequest()
        {
            // Only marks the dashboard; the reload happens in the next OnNavigatedToAsync.
            _needsFullRefresh = true;
            return Task.CompletedTask;
        }

        public async Task RefreshDashboardRequest()
        {
            // The booking and notification caches are invalidated in parallel. Member and
            // membership are then read again before the rule pass starts without awaiting.
            await Task.WhenAll(_cachedBookingClient.InvalidateMemberBookingsCacheAsync(),
                               _messagesClient.InvalidateNotificationsAsync());

            _membership = await _membershipClient.GetMembershipDetailsAsync();
            _member = await _memberClient.GetMemberDetailsAsync();

            FireAndForgetStatusHelper.Run(ProcessVisibilityTilesRules());
        }

        private void UpdateTileCollection(TileDetails details)
        {
            // Rule tasks call this concurrently, so the shared lists are updated under these
            // locks.
            lock (TilesYourGym)
            lock (TilesYourHealth)
            {
                // A result already in Tiles by Equals is not added twice, but it is still handed
                // to the helper below.
                if (Tiles.Contains(details) == false)
                {
                    Tiles.Add(details);
                }

                // If single tab layout just add to TilesYou
                var tileCollection = TilesYou;

                if (!IsSingleColumn)
                {
                    // The tile's Order selects its parent tab. For example, an Order mapped to
                    // YourHealth routes it to TilesYourHealth, and an unmapped tab falls back to
                    // TilesYou.
                    var parentTab = _dashboardConfigProvider.GetParentTabOfTile(details.Order);
                    tileCollection = parentTab switch
                    {
                        DashboardTabs.YourGym => TilesYourGym,
                        DashboardTabs.You => TilesYou,
                        DashboardTabs.YourHealth => TilesYourHealth,
                        _ => tileCollection
                    };
                }

                // The helper adds or removes the tile in the chosen collection according to the
                // result.
                _tileVisibilityHelper.ChangeVisibilityRulesContainerForDetails(tileCollection, details);
            }
        }

        private void OnSelectedTabChanged()
        {
            // Stored so a later instance starts on this tab. Each tab change also asks for fresh
            // dashboard messages.
            _session.SelectedTab = SelectedTab;
            CheckForDashboardMessages();
        }
    }
}
