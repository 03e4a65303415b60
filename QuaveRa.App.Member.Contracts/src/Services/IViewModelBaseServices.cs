/*
 * Groups eighteen get-only service references into one object, so a view model receives
 * navigation, dialogs, events, threading, errors, tracking, translation, browser launching, UTM,
 * user events, popups and redirects through a single dependency.
 */
using QuaveRa.App.Common.Contracts.Helpers;
using QuaveRa.App.Common.Contracts.Services;
using QuaveRa.App.Member.Contracts.Providers;
using Prism.Events;
using Prism.Navigation;

namespace QuaveRa.App.Member.Contracts.Services
{
    public interface IViewModelBaseServices
    {
        /// <summary>
        /// The reset-root, modal and tab navigation services each take an INavigationService
        /// argument in their calls, and this property can supply it.
        /// </summary>
        INavigationService NavigationService { get; }

        IResetRootNavigationService ResetRootNavigationService { get; }

        INavigationParameterKeyProvider NavigationParameterKeyProvider { get; }

        IEventAggregator EventAggregator { get; }

        IDialogService DialogService { get; }

        IUIThreadService ThreadService { get; }

        IHandleErrors ErrorHandler { get; }

        ITrackingAppCenterService TrackingAppCenterService { get; }

        ITranslationService TranslationService { get; }

        /// <summary>
        /// Modal and tab navigation are separate services here, but both route their calls through
        /// a passed-in Prism navigation service.
        /// </summary>
        IModalNavigationService ModalNavigationService { get; }

        ITabNavigationService TabNavigationService { get; }

        IExternalBrowserLaunchService ExternalBrowserLaunchService { get; }

        IFireAndForgetStatusHelper FireAndForgetStatusHelper { get; }

        IUtmProvider UtmProvider { get; }

        IUtmTitleProvider UtmTitleProvider { get; }

        IUserEventService UserEventService { get; }

        IPopupMessageService PopupMessageService { get; }

        IPageRedirectService PageRedirectService { get; }
    }
}
