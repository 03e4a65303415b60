using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using QuaveRa.App.Member.Shared.Views.Member.Account;
using QuaveRa.App.Member.Shared.Views.Onboarding.BlankSurvey;
using QuaveRa.App.Member.Shared.Views.Welcome.Login;
using QuaveRa.App.Member.Shared.Views.Welcome.WelcomePage;
using QuaveRa.Host.Platform;
using QuaveRa.Stubs.ApiServer;
using Xamarin.Forms;

namespace QuaveRa.Tests.Start
{
    /// <summary>The Account area's steps: a new user's app against an in-process ApiServer (its seed optionally edited), then the user's taps.</summary>
    internal sealed class AccountAppSteps : IAsyncDisposable
    {
        public static readonly TimeSpan Wait = TimeSpan.FromSeconds(60);
        private static readonly string[] ServerSettings = { "CustomerApiBaseUrl", "TrainingApiBaseUrl", "WebSiteBaseUrl", "IdentityServer__Brands__Authority" };
        private readonly Dictionary<string, string> _before;

        private AccountAppSteps(WebApplication server, Dictionary<string, string> before)
        {
            Server = server;
            _before = before;
        }

        public WebApplication Server { get; }
        public StartedApp App { get; private set; }
        public ServerState State => Server.Services.GetRequiredService<ServerState>();

        /// <summary>Starts the server (seed text edited by editSeed) and the app; waits for the page the app first settles on.</summary>
        public static async Task<AccountAppSteps> StartAsync(Func<string, string> editSeed = null, Func<Page, bool> firstPage = null)
        {
            string seedPath = null;
            if (editSeed != null)
            {
                seedPath = Path.Combine(Path.GetTempPath(), "quavera-tests", Guid.NewGuid().ToString("N") + ".json");
                Directory.CreateDirectory(Path.GetDirectoryName(seedPath));
                File.WriteAllText(seedPath, editSeed(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, ApiServerHost.SeedFileName))));
            }

            var server = ApiServerHost.Start("http://127.0.0.1:0", seedPath);
            var steps = new AccountAppSteps(server, ServerSettings.ToDictionary(n => n, Environment.GetEnvironmentVariable));
            foreach (var name in ServerSettings)
            {
                Environment.SetEnvironmentVariable(name, server.Urls.Single());
            }

            steps.App = await StartedApp.StartAsync();
            await ShownAsync<Page>(firstPage ?? (page => page is WelcomePage));
            return steps;
        }

        /// <summary>From the welcome page: Log in, then the email and PIN on the login page.</summary>
        public async Task SignInAsync(string email, string pin)
        {
            await TapAsync<WelcomePageViewModel>(vm => vm.LoginCommand.Execute(null));
            await ShownAsync<MemberLoginPage>();
            await TapAsync<MemberLoginPageViewModel>(vm =>
            {
                vm.EmailAddress.Value = email;
                vm.Passcode.Value = pin;
                vm.LoginCommand.Execute();
            });
        }

        /// <summary>After sign-in: skips the onboarding survey if the app asks it first, then opens the Account tab.</summary>
        public static async Task<MemberAccountPageViewModel> OpenAccountAsync()
        {
            var screen = await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Tabs.Count > 0 || pages.LastOrDefault()?.Page is BlankSurveyPage, Wait);
            if (screen.Last().Page is BlankSurveyPage)
            {
                await TapAsync<BlankSurveyPageViewModel>(vm => vm.SkipCommand.Execute(null));
                screen = await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Tabs.Count > 0, Wait);
            }

            await HostPlatform.MainThread.InvokeAsync(() =>
            {
                Element element = screen.Last().Page;
                while (!(element is TabbedPage))
                {
                    element = element.Parent;
                }

                var tabbed = (TabbedPage)element;
                tabbed.CurrentPage = tabbed.Children.First(child => (child as NavigationPage)?.RootPage is MemberAccountPage || child is MemberAccountPage);
            });
            return (MemberAccountPageViewModel)(await ShownAsync<MemberAccountPage>()).BindingContext;
        }

        /// <summary>Taps the Account menu item with the automation id, once the menu shows it.</summary>
        public static async Task TapAccountMenuItemAsync(MemberAccountPageViewModel account, string automationId)
        {
            var item = await BookingsAppSteps.UntilAsync(() => account.Menus?.SelectMany(m => m).FirstOrDefault(i => i.AutomationId == automationId), i => i != null);
            await HostPlatform.MainThread.InvokeAsync(() => account.MenuItemTappedCommand.Execute(item));
        }

        /// <summary>Waits until the top page is a TPage (that satisfies the condition) and returns it.</summary>
        public static async Task<TPage> ShownAsync<TPage>(Func<TPage, bool> condition = null) where TPage : Page
        {
            var screen = await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is TPage page && (condition == null || condition(page)), Wait);
            return (TPage)screen.Last().Page;
        }

        /// <summary>Runs a user's action on the view model of the page on top, on the main thread.</summary>
        public static Task TapAsync<TViewModel>(Action<TViewModel> tap)
            => HostPlatform.MainThread.InvokeAsync(() => tap((TViewModel)HostPlatform.Screen.Describe().Last().Page.BindingContext));

        /// <summary>Waits until the device was asked for something that starts with the prefix, and returns it.</summary>
        public static Task<string> AskedAsync(string prefix)
            => BookingsAppSteps.UntilAsync(() => Host.Droid.HostDevice.Asked.FirstOrDefault(a => a.StartsWith(prefix, StringComparison.Ordinal)), a => a != null);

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
