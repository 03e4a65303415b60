using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Rg.Plugins.Popup.Pages;
using QuaveRa.App.Member.Shared.Views.Member.Account;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard;
using QuaveRa.App.Member.Shared.Views.Onboarding.BlankSurvey;
using QuaveRa.App.Member.Shared.Views.Welcome.Login;
using QuaveRa.App.Member.Shared.Views.Welcome.WelcomePage;
using QuaveRa.Host.Platform;
using QuaveRa.Stubs.ApiServer;
using Xamarin.Forms;

namespace QuaveRa.Tests.Start
{
    /// <summary>The Home area's steps: a member signed in on the login page against the in-process ApiServer, up to the page that follows sign-in.</summary>
    internal sealed class HomeAppSteps : IAsyncDisposable
    {
        public static readonly TimeSpan Wait = TimeSpan.FromSeconds(60);
        private static readonly string[] ServerSettings = { "CustomerApiBaseUrl", "TrainingApiBaseUrl", "WebSiteBaseUrl", "IdentityServer__Brands__Authority" };
        private readonly Dictionary<string, string> _before;

        private HomeAppSteps(WebApplication server, Dictionary<string, string> before)
        {
            Server = server;
            _before = before;
        }

        public WebApplication Server { get; }
        public StartedApp App { get; private set; }
        public ServerState State => Server.Services.GetRequiredService<ServerState>();

        /// <summary>Signs in and returns once the first page after the login page shows.</summary>
        public static async Task<HomeAppSteps> SignInAsync(string email = "alex.morgan@example.com", string pin = "12345678")
        {
            var server = ApiServerHost.Start("http://127.0.0.1:0");
            var steps = new HomeAppSteps(server, ServerSettings.ToDictionary(n => n, Environment.GetEnvironmentVariable));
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
            await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault() is { } page && !(page.Page is MemberLoginPage) && !(page.Page is WelcomePage), Wait);
            return steps;
        }

        /// <summary>Waits until the top page is a TPage and returns it.</summary>
        public static async Task<PageSnapshot> WaitForPageAsync<TPage>(Func<PageSnapshot, bool> condition = null) where TPage : Page
        {
            // Popups are looked through: an app of an earlier test in this process may still show its errors here.
            var screen = await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault(p => !(p.Page is PopupPage)) is { Page: TPage } top && (condition == null || condition(top)), Wait);
            return screen.Last(p => !(p.Page is PopupPage));
        }

        /// <summary>Skips the onboarding survey that follows sign-in and waits for the dashboard's tiles.</summary>
        public static async Task<HomeTabPageViewModel> SkipSurveyToHomeAsync()
        {
            var survey = await WaitForPageAsync<BlankSurveyPage>();
            await TapAsync(() => ((BlankSurveyPageViewModel)survey.Page.BindingContext).SkipCommand.Execute(null));
            var home = await WaitForPageAsync<HomeTabPage>(p => p.Texts.Count > 10);
            return (HomeTabPageViewModel)home.Page.BindingContext;
        }

        /// <summary>Taps the Account tab and waits for its menu.</summary>
        public static async Task<MemberAccountPageViewModel> OpenAccountTabAsync()
        {
            // Tapped again while the dashboard may still rebuild the tabs (a changed plan reloads them).
            return await UntilAsync(() =>
            {
                var tabbed = (TabbedPage)HostPlatform.Screen.Application.MainPage;
                var tab = tabbed.Children.First(c => (c as NavigationPage)?.RootPage is MemberAccountPage || c is MemberAccountPage);
                tabbed.CurrentPage = tab;
                return ((tab as NavigationPage)?.RootPage ?? tab).BindingContext as MemberAccountPageViewModel;
            }, account => account?.Menus != null && HostPlatform.Screen.Describe().LastOrDefault(p => !(p.Page is PopupPage))?.Page is MemberAccountPage);
        }

        /// <summary>Taps the Account menu item whose text starts with the given text.</summary>
        public static async Task TapAccountMenuItemAsync(MemberAccountPageViewModel account, string text)
        {
            await TapAsync(() => account.MenuItemTappedCommand.Execute(account.Menus.SelectMany(m => m).First(i => i.Text.StartsWith(text, StringComparison.Ordinal))));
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

        /// <summary>Runs a user's action (a tap on a command) on the main thread.</summary>
        public static Task TapAsync(Action tap) => HostPlatform.MainThread.InvokeAsync(tap);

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
