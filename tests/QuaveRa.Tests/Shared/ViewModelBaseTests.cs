/*
 * Runs real view models of the member app on a ViewModelBaseServices built from hand-written fakes
 * and checks which navigation calls their commands make. Navigation and Tabs record each call as
 * text and keep the parameters passed. ErrorHandler records exceptions and returns a chosen
 * result, and Nothing<T> answers any interface with default values. Services wires these together,
 * sharing one NavigationUrlHelper and EventAggregator between the tab navigation service and the
 * base services. Each test executes commands and compares the recorded calls.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Prism.Events;
using Prism.Navigation;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.ErrorHandlers.Common;
using QuaveRa.App.Member.Shared.Helpers.CurrentPage;
using QuaveRa.App.Member.Shared.Helpers.Navigation;
using QuaveRa.App.Member.Shared.Services.Navigation;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Member.Shared.Services.UI;
using QuaveRa.App.Member.Shared.Views;
using QuaveRa.App.Member.Shared.Views.ThankYou;
using QuaveRa.App.Member.Shared.Views.Welcome.LoginOrGuest;
using Xunit;

namespace QuaveRa.Tests.Shared
{
    public class ViewModelBaseTests
    {
        /// <summary>Answers every call with the default value.</summary>
        public class Nothing<T> : DispatchProxy
        {
            /// <summary>
            /// DispatchProxy.Create builds a T whose every call goes through Invoke below.
            /// </summary>
            public static T Made() => Create<T, Nothing<T>>();

            /// <summary>
            /// Value-type results get a default instance (false, 0); void and every reference type,
            /// tasks included, get null.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args)
                => method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
        }

        private sealed class Navigation : INavigationService
        {
            public readonly List<string> Calls = new List<string>();
            public readonly List<INavigationParameters> Parameters = new List<INavigationParameters>();
            /// <summary>
            /// A page name that makes NavigateAsync throw; it throws before recording, so a failed
            /// navigation leaves no entry in Calls or Parameters.
            /// </summary>
            public string Failing;

            public Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
            {
                if (name == Failing)
                {
                    throw new InvalidOperationException(name);
                }

                Calls.Add((useModalNavigation == true ? "modal " : "push ") + name);
                // GoBackAsync adds no parameters, so Parameters lines up with NavigateAsync calls
                // only; in the first test, index 1 is the guest page's push.
                Parameters.Add(parameters);
                return Task.FromResult<INavigationResult>(new NavigationResult { Success = true });
            }

            public Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
            {
                // A go-back is recorded as close when modal and as back otherwise.
                Calls.Add(useModalNavigation == true ? "close" : "back");
                return Task.FromResult<INavigationResult>(new NavigationResult { Success = true });
            }
        }

        private sealed class Tabs : INavigationServiceTabHelper
        {
            public readonly List<(string Tab, INavigationParameters Parameters)> Selected = new List<(string, INavigationParameters)>();

            public Task<INavigationResult> SelectTabAsync(INavigationService navigationService, string name, INavigationParameters parameters = null)
            {
                Selected.Add((name, parameters));
                return Task.FromResult<INavigationResult>(new NavigationResult { Success = true });
            }
        }

        private sealed class ErrorHandler : IErrorHandlerFactory
        {
            public readonly List<Exception> Handled = new List<Exception>();
            /// <summary>
            /// Tests set this to choose what the view model does after an error; LogoutRedirect
            /// leads it to the login page.
            /// </summary>
            public ErrorResult Result = ErrorResult.Handled;

            public Task<ErrorResult> HandleExceptionAsync(Exception ex)
            {
                Handled.Add(ex);
                return Task.FromResult(Result);
            }
        }

        private sealed class NoRedirects : IPageRedirectService
        {
            /// <summary>
            /// No key is a redirect and each page resolves to itself, so navigation targets reach
            /// the recorder unchanged.
            /// </summary>
            public bool IsValidRedirect(string key) => false;

            public string ResolveRedirect(string page) => page;
        }

        /// <summary>
        /// xUnit makes a new instance of the class for each test, so these recorders start empty in
        /// every test.
        /// </summary>
        private readonly Navigation _navigation = new Navigation();
        private readonly Tabs _tabs = new Tabs();
        private readonly ErrorHandler _errorHandler = new ErrorHandler();

        private IViewModelBaseServices Services()
        {
            // One helper and one aggregator are handed to both TabNavigationService and
            // ViewModelBaseServices, so the two work on the same instances.
            var urlHelper = new NavigationUrlHelper();
            var eventAggregator = new EventAggregator();
            return new ViewModelBaseServices(
                navigationService: _navigation,
                eventAggregator: eventAggregator,
                dialogService: null,
                popupDialogService: null,
                threadService: null,
                errorHandler: _errorHandler,
                trackingAppCenterService: Nothing<ITrackingAppCenterService>.Made(),
                translationService: Nothing<ITranslationService>.Made(),
                tabNavigationService: new TabNavigationService(_tabs, Nothing<ICurrentPageLocator>.Made(), urlHelper, eventAggregator),
                externalBrowserLaunchService: Nothing<IExternalBrowserLaunchService>.Made(),
                fireAndForgetStatusHelper: null,
                userEventService: Nothing<IUserEventService>.Made(),
                popupMessageService: Nothing<IPopupMessageService>.Made(),
                pageRedirectService: new NoRedirects(),
                currentPageLocator: Nothing<ICurrentPageLocator>.Made(),
                commonLockProvider: null,
                connectionService: null,
                userEventPropertiesHelper: null,
                featureSwitchProvider: null,
                performanceTracker: null,
                navigationHelper: new NavigationHelper(new SubTabPathHelper()),
                navigationUrlHelper: urlHelper);
        }

        [Fact]
        public void Commands_open_their_pages_modally_or_pushed_and_go_back()
        {
            var viewModel = new LoginOrGuestPageViewModel(Services());

            viewModel.LoginCommand.Execute(null);
            viewModel.GuestCommand.Execute(null);
            viewModel.OnHardwareBackButton.Execute(null);

            Assert.Equal(new[] { "modal MemberLoginPage", "push GuestPersonalDetailsPage", "back" }, _navigation.Calls);
            // The pushed guest page's parameters carry the navigationStack entry.
            Assert.True(_navigation.Parameters[1].ContainsKey("navigationStack"));
        }

        [Fact]
        public void A_tab_page_is_reached_through_TabRoot_and_the_deep_link_goes_to_the_tab_once()
        {
            var viewModel = new ThankYouUpgradePageViewModel(Services());

            // The command navigates to /TabRoot with the tab named in selectedTab, then selects
            // that tab once through the tab helper; navigationStack goes with the tab selection,
            // not with the TabRoot navigation.
            viewModel.NavigateAccountPageReset.Execute(null);

            Assert.Equal(new[] { "push /TabRoot" }, _navigation.Calls);
            Assert.False(_navigation.Parameters[0].ContainsKey("navigationStack"));
            Assert.Equal("MemberAccountPage", _navigation.Parameters[0]["selectedTab"]);
            var selected = Assert.Single(_tabs.Selected);
            Assert.Equal("MemberAccountPage", selected.Tab);
            Assert.True(selected.Parameters.ContainsKey("navigationStack"));
        }

        [Fact]
        public void A_failing_command_goes_to_the_error_handler_and_a_sign_out_leads_to_the_login_page()
        {
            var viewModel = new LoginOrGuestPageViewModel(Services());
            // The guest push throws, so nothing is recorded for it, and the handler's
            // LogoutRedirect result produces the only recorded call: a push to the login page
            // under /PgNavigationPage.
            _navigation.Failing = "GuestPersonalDetailsPage";
            _errorHandler.Result = ErrorResult.LogoutRedirect;

            viewModel.GuestCommand.Execute(null);

            Assert.IsType<InvalidOperationException>(Assert.Single(_errorHandler.Handled));
            Assert.Equal(new[] { "push /PgNavigationPage/MemberLoginPage" }, _navigation.Calls);
        }
    }
}
