/*
 * Bundles the services a view model needs into one object, so each view model constructor takes a
 * single IViewModelBaseServices argument and passes it to its base class instead of listing every
 * service. The constructor receives 22 services and stores each one unchanged in a get-only
 * property of the same type. There is no other logic, shared state or required call order. Once
 * built, the bundle cannot be pointed at other services.
 */
using QuaveRa.Api.Contracts.Interfaces;
using Prism.Events;
using Prism.Navigation;
using QuaveRa.App.Common.Contracts.Helpers;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Contracts.Providers;
using QuaveRa.App.Member.Shared.ErrorHandlers.Common;
using QuaveRa.App.Member.Shared.Helpers.CurrentPage;
using QuaveRa.App.Member.Shared.Helpers.FireAndForget;
using QuaveRa.App.Member.Shared.Helpers.Navigation;
using QuaveRa.App.Member.Shared.Helpers.Tracking;
using QuaveRa.App.Member.Shared.PopupDialog.Services;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Dialog;
using QuaveRa.App.Member.Shared.Services.Navigation;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.App.Member.Shared.Services.Tracking.Performance;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.Services.UI;

namespace QuaveRa.App.Member.Shared.Views
{
    /// <summary>
    /// The services every view model receives, injected as one bundle.
    /// </summary>
    public class ViewModelBaseServices : IViewModelBaseServices
    {
        /// <summary>
        /// Every parameter maps to exactly one property. None is checked for null, so a null
        /// argument is stored as is and only shows up when a view model uses that property. To add
        /// a service, add a parameter, an assignment and a property here, and a matching member on
        /// IViewModelBaseServices so view models can reach it.
        /// </summary>
        public ViewModelBaseServices(
            INavigationService navigationService,
            IEventAggregator eventAggregator,
            IDialogService dialogService,
            IPopupDialogService popupDialogService,
            IUIThreadService threadService,
            IErrorHandlerFactory errorHandler,
            ITrackingAppCenterService trackingAppCenterService,
            ITranslationService translationService,
            ITabNavigationService tabNavigationService,
            IExternalBrowserLaunchService externalBrowserLaunchService,
            IFireAndForgetStatusHelper fireAndForgetStatusHelper,
            IUserEventService userEventService,
            IPopupMessageService popupMessageService,
            IPageRedirectService pageRedirectService,
            ICurrentPageLocator currentPageLocator,
            ICommonLockProvider commonLockProvider,
            IConnectionService connectionService,
            IUserEventPropertiesHelper userEventPropertiesHelper,
            IFeatureSwitchProvider featureSwitchProvider,
            IPerformanceTracker performanceTracker,
            INavigationHelper navigationHelper,
            INavigationUrlHelper navigationUrlHelper)
        {
            // These are the only writes the properties ever receive, because the properties have
            // no setters.
            NavigationService = navigationService;
            EventAggregator = eventAggregator;
            DialogService = dialogService;
            PopupDialogService = popupDialogService;
            // The parameter is named threadService, but its type is IUIThreadService; the property
            // keeps the shorter name.
            ThreadService = threadService;
            // Despite its name, ErrorHandler holds an IErrorHandlerFactory, not a handler.
            ErrorHandler = errorHandler;
            TrackingAppCenterService = trackingAppCenterService;
            TranslationService = translationService;
            TabNavigationService = tabNavigationService;
            ExternalBrowserLaunchService = externalBrowserLaunchService;
            FireAndForgetStatusHelper = fireAndForgetStatusHelper;
            UserEventService = userEventService;
            PopupMessageService = popupMessageService;
            PageRedirectService = pageRedirectService;
            CurrentPageLocator = currentPageLocator;
            CommonLockProvider = commonLockProvider;
            ConnectionService = connectionService;
            UserEventPropertiesHelper = userEventPropertiesHelper;
            FeatureSwitchProvider = featureSwitchProvider;
            PerformanceTracker = performanceTracker;
            NavigationHelper = navigationHelper;
            NavigationUrlHelper = navigationUrlHelper;
        }

        public INavigationService NavigationService { get; }

        public IEventAggregator EventAggregator { get; }

        public IDialogService DialogService { get; }

        public IPopupDialogService PopupDialogService { get; }

        public IUIThreadService ThreadService { get; }

        public IErrorHandlerFactory ErrorHandler { get; }

        public ITrackingAppCenterService TrackingAppCenterService { get; }

        public ITranslationService TranslationService { get; }

        public ITabNavigationService TabNavigationService { get; }

        public IExternalBrowserLaunchService ExternalBrowserLaunchService { get; }

        public IFireAndForgetStatusHelper FireAndForgetStatusHelper { get; }

        public IUserEventService UserEventService { get; }

        public IPopupMessageService PopupMessageService { get; }

        public IPageRedirectService PageRedirectService { get; }

        public ICurrentPageLocator CurrentPageLocator { get; }

        public ICommonLockProvider CommonLockProvider { get; }

        public IConnectionService ConnectionService { get; }

        public IUserEventPropertiesHelper UserEventPropertiesHelper { get; }

        /// <summary>
        /// JoinOrRestartPageViewModel reads the feature switches in its constructor to decide
        /// whether its join and restart commands exist, so this must already be set when a view
        /// model is constructed.
        /// </summary>
        public IFeatureSwitchProvider FeatureSwitchProvider { get; }

        public IPerformanceTracker PerformanceTracker { get; }

        public INavigationHelper NavigationHelper { get; }

        public INavigationUrlHelper NavigationUrlHelper { get; }
    }
}
