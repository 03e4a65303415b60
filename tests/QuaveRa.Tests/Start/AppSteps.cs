using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Views.Member.Account;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard;
using QuaveRa.App.Member.Shared.Views.Onboarding.BlankSurvey;
using QuaveRa.App.Member.Shared.Views.Welcome.BrandSelectorPage;
using QuaveRa.App.Member.Shared.Views.Welcome.Login;
using QuaveRa.App.Member.Shared.Views.Welcome.WelcomePage;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.Views;
using QuaveRa.Host.Platform;
using QuaveRa.Stubs.ApiServer;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace QuaveRa.Tests.Start
{
    /// <summary>A user's steps: the app started against an in-process ApiServer (its seed optionally edited), sign-in, then taps on tabs, menus, lists and commands.</summary>
    internal sealed class AppSteps : IAsyncDisposable
    {
        public static readonly TimeSpan Wait = TimeSpan.FromSeconds(60);
        private static readonly string[] ServerSettings = { "CustomerApiBaseUrl", "TrainingApiBaseUrl", "WebSiteBaseUrl", "IdentityServer__Brands__Authority", "Braze__Endpoint" };
        private readonly Dictionary<string, string> _before;

        private AppSteps(WebApplication server, Dictionary<string, string> before)
        {
            Server = server;
            _before = before;
        }

        public WebApplication Server { get; }
        public StartedApp App { get; private set; }
        public ServerState State => Server.Services.GetRequiredService<ServerState>();

        /// <summary>Starts the server (seed text edited by editSeed) and the app; waits for the page the app first settles on.</summary>
        public static async Task<AppSteps> StartAsync(Func<string, string> editSeed = null, Func<Page, bool> firstPage = null, Action<Application> beforeLoad = null)
        {
            string seedPath = null;
            if (editSeed != null)
            {
                seedPath = Path.Combine(Path.GetTempPath(), "quavera-tests", Guid.NewGuid().ToString("N") + ".json");
                Directory.CreateDirectory(Path.GetDirectoryName(seedPath));
                File.WriteAllText(seedPath, editSeed(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, ApiServerHost.SeedFileName))));
            }

            var server = ApiServerHost.Start("http://127.0.0.1:0", seedPath);
            var steps = new AppSteps(server, ServerSettings.ToDictionary(n => n, Environment.GetEnvironmentVariable));
            foreach (var name in ServerSettings)
            {
                Environment.SetEnvironmentVariable(name, server.Urls.Single());
            }

            steps.App = await StartedApp.StartAsync(beforeLoad);
            firstPage ??= page => page is WelcomePage;
            if (!firstPage(await ShownAsync<Page>(page => firstPage(page) || page is BrandSelectorPage)))
            {
                await PickDefaultBrandAsync();
                await ShownAsync<Page>(firstPage);
            }

            return steps;
        }

        /// <summary>A new user's first page is the brand selector (GroupBrands.ShowBrandSelectorPage): they keep the default brand (UK) and go on to the welcome page.</summary>
        public static async Task<WelcomePage> PickDefaultBrandAsync()
        {
            var selector = await ShownAsync<BrandSelectorPage>();
            await UntilAsync(() => ((BrandSelectorPageViewModel)selector.BindingContext).BrandButtons, buttons => buttons != null);
            await TapAsync<BrandSelectorPageViewModel>(vm => vm.SelectBrandCommand.Execute("pguk"));
            return await ShownAsync<WelcomePage>();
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

        /// <summary>Taps the Account menu item with the automation id, or whose text starts with it, once the menu shows it.</summary>
        public static async Task TapAccountMenuItemAsync(MemberAccountPageViewModel account, string automationId)
        {
            var item = await UntilAsync(() => account.Menus?.SelectMany(m => m).FirstOrDefault(i => i.AutomationId == automationId || i.Text?.StartsWith(automationId, StringComparison.Ordinal) == true), i => i != null);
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
            => UntilAsync(() => Host.Droid.HostDevice.Asked.FirstOrDefault(a => a.StartsWith(prefix, StringComparison.Ordinal)), a => a != null);

        /// <summary>Starts the app, signs in and returns once the first page after the login page shows.</summary>
        public static async Task<AppSteps> StartSignedInAsync(string email = "alex.morgan@example.com", string pin = "12345678")
        {
            var steps = await StartAsync();
            await steps.SignInAsync(email, pin);
            await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault() is { } page && !(page.Page is MemberLoginPage) && !(page.Page is WelcomePage), Wait);
            return steps;
        }

        /// <summary>Signs in and returns once the dashboard shows, the onboarding survey skipped if the app asks it first.</summary>
        public static async Task<AppSteps> StartOnHomeAsync(string email = "alex.morgan@example.com", string pin = "12345678")
        {
            var steps = await StartSignedInAsync(email, pin);
            var shown = await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is HomeTabPage or BlankSurveyPage, Wait);
            if (shown.Last().Page is BlankSurveyPage survey)
            {
                // The first sign-in asks the onboarding questions; the member taps Skip.
                await HostPlatform.MainThread.InvokeAsync(() => ((BlankSurveyPageViewModel)survey.BindingContext).SkipCommand.Execute(null));
                await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is HomeTabPage, Wait);
            }

            return steps;
        }

        /// <summary>The app's process ends and the app starts again on the same device, with what the device stored.</summary>
        public async Task RestartAsync()
        {
            App.Stop();
            App = await StartedApp.StartAsync(dataFolder: HostPlatform.DataFolder);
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

        /// <summary>Taps the first view of type TView under the element that satisfies the condition, once it shows (a button's click, an svg button's touch, or its tap gesture).</summary>
        public static async Task TapAsync<TView>(Element root, Func<TView, bool> which) where TView : View
        {
            var view = await UntilAsync(() => Descendants(root).OfType<TView>().FirstOrDefault(which), found => found != null);
            await HostPlatform.MainThread.InvokeAsync(() =>
            {
                (view as IButtonController)?.SendClicked();
                if (view is PgSvgButton svgButton)
                {
                    svgButton.Command?.Execute(svgButton.CommandParameter);
                }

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

        /// <summary>The app ends (nothing of it runs on), then the server stops.</summary>
        public async ValueTask DisposeAsync()
        {
            App?.Stop();
            foreach (var setting in _before)
            {
                Environment.SetEnvironmentVariable(setting.Key, setting.Value);
            }

            await Server.DisposeAsync();
        }
    }
}
