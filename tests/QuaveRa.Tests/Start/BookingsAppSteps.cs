using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Views;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard;
using QuaveRa.App.Member.Shared.Views.Onboarding.BlankSurvey;
using QuaveRa.App.Member.Shared.Views.Welcome.Login;
using QuaveRa.App.Member.Shared.Views.Welcome.WelcomePage;
using QuaveRa.Host.Platform;
using QuaveRa.Stubs.ApiServer;
using Xamarin.Forms;

namespace QuaveRa.Tests.Start
{
    /// <summary>The Bookings area's steps: Alex signed in against the in-process ApiServer, and a user's taps on tabs, sub-tabs and lists.</summary>
    internal sealed class BookingsAppSteps : IAsyncDisposable
    {
        public static readonly TimeSpan Wait = TimeSpan.FromSeconds(60);
        private static readonly string[] ServerSettings = { "CustomerApiBaseUrl", "TrainingApiBaseUrl", "WebSiteBaseUrl", "IdentityServer__Brands__Authority" };
        private readonly Dictionary<string, string> _before;

        private BookingsAppSteps(WebApplication server, Dictionary<string, string> before)
        {
            Server = server;
            _before = before;
        }

        public WebApplication Server { get; }
        public StartedApp App { get; private set; }
        public ServerState State => Server.Services.GetRequiredService<ServerState>();

        public static async Task<BookingsAppSteps> SignInAsync(string email = "alex.morgan@example.com", string pin = "12345678")
        {
            var server = ApiServerHost.Start("http://127.0.0.1:0");
            var steps = new BookingsAppSteps(server, ServerSettings.ToDictionary(n => n, Environment.GetEnvironmentVariable));
            foreach (var name in ServerSettings)
            {
                Environment.SetEnvironmentVariable(name, server.Urls.Single());
            }

            steps.App = await StartedApp.StartAsync();
            await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is WelcomePage, Wait);
            await HostPlatform.MainThread.InvokeAsync(() => ((WelcomePageViewModel)HostPlatform.Screen.CurrentPage.BindingContext).LoginCommand.Execute(null));
            var login = await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is MemberLoginPage, Wait);
            await HostPlatform.MainThread.InvokeAsync(() =>
            {
                var viewModel = (MemberLoginPageViewModel)login.Last().Page.BindingContext;
                viewModel.EmailAddress.Value = email;
                viewModel.Passcode.Value = pin;
                viewModel.LoginCommand.Execute();
            });
            var shown = await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is HomeTabPage or BlankSurveyPage, Wait);
            if (shown.Last().Page is BlankSurveyPage survey)
            {
                // The first sign-in asks the onboarding questions; the member taps Skip.
                await HostPlatform.MainThread.InvokeAsync(() => ((BlankSurveyPageViewModel)survey.BindingContext).SkipCommand.Execute(null));
                await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is HomeTabPage, Wait);
            }

            return steps;
        }

        /// <summary>Taps the bottom tab whose page is a TPage and waits until it shows.</summary>
        public async Task<TPage> OpenTabAsync<TPage>() where TPage : Page
        {
            // What the Android bottom bar (PgTabbedPageRenderer) does on a tap: the current tab is left, the tapped
            // tab goes back to its first page, then becomes current.
            await HostPlatform.MainThread.InvokeAsync(async () =>
            {
                var tabbed = (TabbedPage)HostPlatform.Screen.Application.MainPage;
                var tapped = (NavigationPage)tabbed.Children.First(child => (child as NavigationPage)?.RootPage is TPage);
                ((tabbed.CurrentPage as NavigationPage)?.CurrentPage.BindingContext as ViewModelBase)?.OnNavigatedFrom(new NavigationParameters());
                await ((ViewModelBase)tapped.CurrentPage.BindingContext).OnNavigateBackToRootRequest(null);
                tabbed.CurrentPage = tapped;
                return true;
            });
            var screen = await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is TPage, Wait);
            return (TPage)screen.Last().Page;
        }

        /// <summary>Taps the first view of type TView under the element that satisfies the condition (its tap gesture).</summary>
        public static Task TapAsync<TView>(Element root, Func<TView, bool> which) where TView : View
        {
            return HostPlatform.MainThread.InvokeAsync(() =>
            {
                var view = Descendants(root).OfType<TView>().First(which);
                foreach (var tap in Descendants(view).OfType<View>().SelectMany(v => v.GestureRecognizers).OfType<TapGestureRecognizer>().ToList())
                {
                    tap.SendTapped(view);
                }
            });
        }

        public static IEnumerable<Element> Descendants(Element root)
        {
            yield return root;
            foreach (var child in ((IElementController)root).LogicalChildren.ToList())
            {
                foreach (var element in Descendants(child))
                {
                    yield return element;
                }
            }
        }

        /// <summary>Waits until the condition, read on the main thread, holds.</summary>
        public static async Task<T> UntilAsync<T>(Func<T> read, Func<T, bool> condition)
        {
            var deadline = DateTime.UtcNow + Wait;
            while (true)
            {
                var value = await HostPlatform.MainThread.InvokeAsync(read);
                if (condition(value))
                {
                    return value;
                }

                if (DateTime.UtcNow > deadline)
                {
                    throw new TimeoutException("Not reached; the screen shows: " + string.Join(Environment.NewLine, await HostPlatform.MainThread.InvokeAsync(() => HostPlatform.Screen.Describe())));
                }

                await Task.Delay(100);
            }
        }

        public async ValueTask DisposeAsync()
        {
            foreach (var setting in _before)
            {
                Environment.SetEnvironmentVariable(setting.Key, setting.Value);
            }

            await Server.DisposeAsync();
        }
    }
}
