/*
 * Bundles 22 read-only services that view models draw on, so one object carries navigation,
 * dialogs, threading, error handling, tracking, translation, browser launch, connectivity, locking
 * and feature switches. Consumers get each service through a getter and cannot replace it.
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
    public interface IViewModelBaseServices
    {
        INavigationService NavigationService { get; }

        IEventAggregator EventAggregator { get; }

        IDialogService DialogService { get; }

        IPopupDialogService PopupDialogService { get; }

        /// <summary>
        /// Despite the short name, this is the UI thread service, so work passed to it runs through
        /// ExecuteOnUIThread or its async overloads.
        /// </summary>
        IUIThreadService ThreadService { get; }

        /// <summary>
        /// Named ErrorHandler but typed as a factory of error handlers.
        /// </summary>
        IErrorHandlerFactory ErrorHandler { get; }

        ITrackingAppCenterService TrackingAppCenterService { get; }

        ITranslationService TranslationService { get; }

        ITabNavigationService TabNavigationService { get; }

        IExternalBrowserLaunchService ExternalBrowserLaunchService { get; }

        IFireAndForgetStatusHelper FireAndForgetStatusHelper { get; }

        IUserEventService UserEventService { get; }

        IPopupMessageService PopupMessageService { get; }

        IPageRedirectService PageRedirectService { get; }
        
        ICurrentPageLocator CurrentPageLocator { get; }

        ICommonLockProvider CommonLockProvider { get; }

        IConnectionService ConnectionService { get; }

        IUserEventPropertiesHelper UserEventPropertiesHelper { get; }

        IFeatureSwitchProvider FeatureSwitchProvider { get; }

        IPerformanceTracker PerformanceTracker { get; }

        INavigationHelper NavigationHelper { get; }

        INavigationUrlHelper NavigationUrlHelper { get; }
    }
}
