using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism;
using Prism.Commands;
using Prism.Common;
using Prism.Events;
using Prism.Mvvm;
using Prism.Navigation;
using QuaveRa.Api.Contracts.Interfaces;
using QuaveRa.App.Common.Contracts.DataTransfer;
using QuaveRa.App.Common.Contracts.Helpers;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Contracts.Providers;
using QuaveRa.App.Member.Shared.ErrorHandlers.Common;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Helpers.CurrentPage;
using QuaveRa.App.Member.Shared.Helpers.Navigation;
using QuaveRa.App.Member.Shared.Helpers.Tracking;
using QuaveRa.App.Member.Shared.Models.Events;
using QuaveRa.App.Member.Shared.PopupDialog.Services;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Dialog;
using QuaveRa.App.Member.Shared.Services.Tracking.Performance;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.Services.UI;

namespace QuaveRa.App.Member.Shared.Views
{
    /// <summary>
    /// Base of every view model: exposes the shared services, routes all navigation through the
    /// view model's NavigationHelper, runs command bodies and Prism hooks through the app's error
    /// handler, and turns Prism's hooks into the overridable *Async methods.
    /// </summary>
    public abstract class ViewModelBase : BindableBase, IInitializeAsync, INavigationAware, IActiveAware, IDestructible
    {
        private const string LoginPagePath = "PgNavigationPage/MemberLoginPage";
        private const string WelcomePagePath = "PgNavigationPage/WelcomePage";
        private const string BrandSelectorPagePath = "PgNavigationPage/BrandSelectorPage";

        private readonly IViewModelBaseServices _services;
        private readonly IUIThreadService _threadService;
        private readonly IPopupMessageService _popupMessageService;

        // Handlers are held here so that the event aggregator may hold them weakly: a subscription
        // lives as long as its view model, and Destroy ends it earlier.
        private readonly List<object> _eventHandlers = new List<object>();
        private readonly List<SubscriptionToken> _subscriptionTokens = new List<SubscriptionToken>();

        private bool _isBusy;
        private bool _isActive;
        private bool _isReadyToLoadView;
        private string _pageTitle;
        private ICommand _closeCommand;
        private ICommand _backCommand;
        private ICommand _onHardwareBackButton;

        protected ViewModelBase(IViewModelBaseServices baseViewModelServices)
        {
            _services = baseViewModelServices;
            _threadService = baseViewModelServices.ThreadService;
            _popupMessageService = baseViewModelServices.PopupMessageService;
            TrackingClassName = GetType().Name;

            // The page name is the class name without "ViewModel", e.g. "HomeTabPage" for
            // HomeTabPageViewModel; deep links and tab lookups match pages by that name.
            NavigationHelper.SetDependencies(
                GetType().Name.Replace("ViewModel", string.Empty),
                GetType().Name,
                this.GetUtmTitleForViewModel(),
                baseViewModelServices.PageRedirectService,
                baseViewModelServices.TabNavigationService,
                baseViewModelServices.PopupMessageService,
                baseViewModelServices.UserEventService,
                baseViewModelServices.ExternalBrowserLaunchService,
                baseViewModelServices.NavigationUrlHelper);
            NavigationHelper.SetNavigationService(baseViewModelServices.NavigationService);

            // Fills the [ResourceString] members of the view model from its [ResourceClass]
            // category before the subclass constructor runs.
            TranslationService.ResolveProperties(this);

            SubscribeToEvent<ForegroundPushNotificationEvent, PushNotificationData>(HandleForegroundPushNotificationAsync);
            SubscribeToEvent<NetworkConnectivityChangedEvent, NetworkConnectivityChangedEventArgs>(OnNetworkConnectivityChangedAsync);
        }

        #region Services

        public virtual INavigationService NavigationService => _services.NavigationService;

        public IErrorHandlerFactory ErrorHandler => _services.ErrorHandler;

        protected IEventAggregator EventAggregator => _services.EventAggregator;

        protected IDialogService DialogService => _services.DialogService;

        protected IPopupDialogService PopupDialogService => _services.PopupDialogService;

        protected ITranslationService TranslationService => _services.TranslationService;

        protected IFeatureSwitchProvider FeatureSwitchProvider => _services.FeatureSwitchProvider;

        protected IPerformanceTracker PerformanceTracker => _services.PerformanceTracker;

        protected IFireAndForgetStatusHelper FireAndForgetStatusHelper => _services.FireAndForgetStatusHelper;

        protected IUserEventService UserEventService => _services.UserEventService;

        protected IUserEventPropertiesHelper UserEventPropertiesHelper => _services.UserEventPropertiesHelper;

        protected ITrackingAppCenterService TrackingAppCenterService => _services.TrackingAppCenterService;

        protected INavigationHelper NavigationHelper => _services.NavigationHelper;

        protected ICurrentPageLocator CurrentPageLocator => _services.CurrentPageLocator;

        protected ICommonLockProvider CommonLockProvider => _services.CommonLockProvider;

        protected IConnectionService ConnectionService => _services.ConnectionService;

        protected bool IsNetworkAvailable => ConnectionService.InternetAccessAvailable();

        #endregion

        #region State

        /// <summary>
        /// Name used when commands and views are tracked; the class name unless a subclass sets
        /// another.
        /// </summary>
        protected string TrackingClassName { get; set; }

        public virtual string PageTitle
        {
            get => _pageTitle;
            set
            {
                if (string.Equals(_pageTitle, value, StringComparison.Ordinal)) return;
                _pageTitle = value;
                OnPropertyChanged();
            }
        }

        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                if (_isBusy == value) return;
                _isBusy = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set once the page has been left (it was active and is no longer); a view model may then
        /// load its data again when it becomes active.
        /// </summary>
        protected bool IsRefreshOnActiveRequired { get; set; }

        public bool IsReadyToLoadView
        {
            get => _isReadyToLoadView;
            set
            {
                if (_isReadyToLoadView == value) return;
                _isReadyToLoadView = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set by Prism for the selected tab and the page on top of a navigation page, by modal view
        /// models for themselves, and here for a page left for another and a page uncovered by going
        /// back; every change runs OnIsActiveChangedAsync.
        /// </summary>
        public bool IsActive
        {
            get => _isActive;
            set
            {
                if (_isActive == value) return;
                _isActive = value;
                if (!value) IsRefreshOnActiveRequired = true;
                OnPropertyChanged();
                _ = ExecuteTaskAsync(OnIsActiveChangedAsync);
            }
        }

        public ICommand CloseCommand
        {
            get => _closeCommand;
            set
            {
                if (Equals(_closeCommand, value)) return;
                _closeCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand BackCommand
        {
            get => _backCommand;
            set
            {
                if (Equals(_backCommand, value)) return;
                _backCommand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Run by the platform when the hardware back button is pressed; null leaves the press to
        /// the platform.
        /// </summary>
        public ICommand OnHardwareBackButton
        {
            get => _onHardwareBackButton;
            set
            {
                if (Equals(_onHardwareBackButton, value)) return;
                _onHardwareBackButton = value;
                OnPropertyChanged();
            }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null) => RaisePropertyChanged(propertyName);

        protected bool Set<T>(ref T storage, T value, [CallerMemberName] string propertyName = null) => SetProperty(ref storage, value, propertyName);

        #endregion

        #region Prism hooks

        public Task InitializeAsync(INavigationParameters parameters) => ExecuteTaskAsync(() => OnInitializeAsync(parameters));

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.GetNavigationMode() == NavigationMode.Back) IsActive = true;
            _ = ExecuteTaskAsync(() => OnNavigatedToAsync(parameters));
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
            IsActive = false;
            _ = ExecuteTaskAsync(() => OnNavigatedFromAsync(parameters));
        }

        /// <summary>
        /// Parameters are null when a host view initializes the view model itself (sub tabs).
        /// </summary>
        public virtual Task OnInitializeAsync(INavigationParameters parameters = null) => Task.CompletedTask;

        /// <summary>
        /// Tracks the view, then continues any deep link, auto navigation or auto back that the
        /// parameters carry.
        /// </summary>
        public virtual Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            TrackingAppCenterService.TrackViewDisplayed(TrackingClassName);
            return NavigationHelper.OnNavigatedTo(PageTitle, parameters);
        }

        public virtual Task OnNavigatedFromAsync(INavigationParameters parameters) => Task.CompletedTask;

        protected virtual Task OnIsActiveChangedAsync() => Task.CompletedTask;

        protected virtual Task OnNetworkConnectivityChangedAsync(NetworkConnectivityChangedEventArgs args) => Task.CompletedTask;

        protected virtual Task HandleForegroundPushNotificationAsync(PushNotificationData data) => Task.CompletedTask;

        /// <summary>
        /// Ends the view model's event subscriptions; Prism calls it when the page is removed.
        /// </summary>
        public virtual void Destroy()
        {
            foreach (var token in _subscriptionTokens)
            {
                token.Dispose();
            }

            _subscriptionTokens.Clear();
            _eventHandlers.Clear();
        }

        #endregion

        #region Navigation

        public Task OnNavigateRequest(string path, NavigationParameters navParams = null)
            => NavigationHelper.OnNavigateRequest(path, PageTitle, navParams);

        public Task OnNavigateRequest(string path, UserEventType userEventType, UserEventProperties eventProperties = null, NavigationParameters navParams = null)
            => NavigationHelper.OnNavigateRequest(path, PageTitle, userEventType, eventProperties, navParams);

        public Task OnNavigateModalRequest(string path, NavigationParameters navParams = null)
            => NavigationHelper.OnNavigateModalRequest(path, PageTitle, navParams);

        public Task OnNavigateModalRequest(string path, UserEventType userEventType, UserEventProperties eventProperties = null, NavigationParameters navParams = null)
            => NavigationHelper.OnNavigateModalRequest(path, PageTitle, userEventType, eventProperties, navParams);

        /// <summary>
        /// Makes the page the new root: "MemberLoginPage" is navigated as "/MemberLoginPage".
        /// </summary>
        public Task OnNavigateRootRequest(string path, NavigationParameters navParams = null)
            => NavigationHelper.OnNavigateRequest(_services.NavigationUrlHelper.MakeRootPath(path), PageTitle, navParams);

        public Task<INavigationResult> OnNavigateBackRequest(IParameters parameters = null)
            => NavigationHelper.OnNavigateBackRequest(parameters as NavigationParameters);

        public Task<INavigationResult> OnNavigateBackModalRequest(NavigationParameters parameters = null)
            => NavigationHelper.OnNavigateBackModalRequest(parameters);

        public Task<INavigationResult> OnNavigateBackToRootRequest(NavigationParameters parameters = null)
            => NavigationHelper.OnNavigateBackToRootRequest(parameters);

        public Task OnNavigateExternalRequestAsync(string url)
            => NavigationHelper.OnNavigateExternalRequestAsync(url, PageTitle);

        /// <summary>
        /// The welcome flow starts on the brand selector while GroupBrands.ShowBrandSelectorPage is on (as the
        /// "Login" redirect does); the selector then pushes WelcomePage, whose back button returns to it.
        /// </summary>
        public Task OnNavigateToWelcomePageRequest() => OnNavigateRootRequest(FeatureSwitchProvider.GroupBrands.ShowBrandSelectorPage ? BrandSelectorPagePath : WelcomePagePath);

        public Task NavigateToLoginPage() => OnNavigateRootRequest(LoginPagePath);

        protected Task DefaultBackAsync() => OnNavigateBackRequest();

        /// <summary>
        /// Closes the page whichever way it was opened: the modal page it is on, else back from the stack it was pushed on.
        /// </summary>
        protected async Task DefaultCloseAsync()
        {
            if (!(await OnNavigateBackModalRequest()).Success)
            {
                await OnNavigateBackRequest();
            }
        }

        /// <summary>
        /// Used when a host page lends its navigation service; null returns to the view model's
        /// own.
        /// </summary>
        protected void SetHelperNavigationService(INavigationService navigationService)
            => NavigationHelper.SetNavigationService(navigationService ?? _services.NavigationService);

        #endregion

        #region Commands and error handling

        protected DelegateCommand HandledByPrismAsync(Func<Task> execute, Func<bool> canExecute = null)
            => new DelegateCommand(async () => await ExecuteCommandAsync(execute.Method.Name, null, execute), canExecute ?? (() => true));

        protected DelegateCommand<T> HandledByPrismAsync<T>(Func<T, Task> execute, Func<T, bool> canExecute = null)
            => new DelegateCommand<T>(async parameter => await ExecuteCommandAsync(execute.Method.Name, parameter, () => execute(parameter)), canExecute ?? (_ => true));

        protected DelegateCommand HandledByPrism(Action execute, Func<bool> canExecute = null)
            => HandledByPrismAsync(() =>
            {
                execute();
                return Task.CompletedTask;
            }, canExecute);

        protected DelegateCommand<T> HandledByPrism<T>(Action<T> execute, Func<T, bool> canExecute = null)
            => HandledByPrismAsync<T>(parameter =>
            {
                execute(parameter);
                return Task.CompletedTask;
            }, canExecute);

        private Task ExecuteCommandAsync(string action, object parameter, Func<Task> execute)
        {
            TrackingAppCenterService.TrackCommand(TrackingClassName, action, parameter?.ToString());
            return ExecuteTaskAsync(execute);
        }

        /// <summary>
        /// Runs the work and hands any exception to the app's error handler instead of the caller.
        /// </summary>
        protected async Task ExecuteTaskAsync(Func<Task> task)
        {
            try
            {
                await task();
            }
            catch (Exception e)
            {
                await HandleExceptionAsync(e);
            }
        }

        /// <summary>
        /// A handler that signed the member out leaves the page for the login page.
        /// </summary>
        protected async Task<ErrorResult> HandleExceptionAsync(Exception exception)
        {
            var result = await ErrorHandler.HandleExceptionAsync(exception);
            if (result == ErrorResult.LogoutRedirect)
            {
                await NavigateToLoginPage();
            }

            return result;
        }

        #endregion

        #region Threads and events

        protected void ExecuteOnUIThread(Action action) => _threadService.ExecuteOnUIThread(action);

        protected Task ExecuteOnUIThreadAsync(Action action) => _threadService.ExecuteOnUIThreadAsync(action);

        protected Task ExecuteOnUIThreadAsync(Func<Task> action) => _threadService.ExecuteOnUIThreadAsync(action);

        /// <summary>
        /// Starts the work on the thread pool; its errors go to the error handler.
        /// </summary>
        protected Task ExecuteAsNewTaskAsync(Func<Task> action) => Task.Run(() => ExecuteTaskAsync(action));

        protected void EnablePopupMessages()
        {
            _popupMessageService.Enable();

            if (_popupMessageService.IsEnabled)
            {
                _popupMessageService.ShowPendingMessages();
            }
        }

        protected void DisablePopupMessages() => _popupMessageService.Disable();

        protected void SubscribeToEvent<TEvent>(Func<Task> action, ThreadOption threadOption = ThreadOption.PublisherThread)
            where TEvent : PubSubEvent, new()
        {
            Action handler = () => _ = ExecuteTaskAsync(action);
            KeepSubscription(handler, EventAggregator.GetEvent<TEvent>().Subscribe(handler, threadOption));
        }

        protected void SubscribeToEventTaskBool<TEvent>(Func<Task<bool>> action, ThreadOption threadOption = ThreadOption.PublisherThread)
            where TEvent : PubSubEvent, new()
            => SubscribeToEvent<TEvent>(action, threadOption);

        protected void SubscribeToEvent<TEvent, TPayload>(Func<TPayload, Task> action, ThreadOption threadOption = ThreadOption.PublisherThread)
            where TEvent : PubSubEvent<TPayload>, new()
        {
            Action<TPayload> handler = payload => _ = ExecuteTaskAsync(() => action(payload));
            KeepSubscription(handler, EventAggregator.GetEvent<TEvent>().Subscribe(handler, threadOption));
        }

        protected void SubscribeToEvent<TEvent, TPayload>(Func<Task> action, ThreadOption threadOption = ThreadOption.PublisherThread)
            where TEvent : PubSubEvent<TPayload>, new()
            => SubscribeToEvent<TEvent, TPayload>(_ => action(), threadOption);

        private void KeepSubscription(object handler, SubscriptionToken token)
        {
            _eventHandlers.Add(handler);
            _subscriptionTokens.Add(token);
        }

        #endregion
    }
}
