/*
 * Drives the app running on the host platform through account journeys, from brand choice, join,
 * guest sign-up and the upgrade stop to the blocked page, personal details, account deletion,
 * log-out, the developer menu and restarting a membership. Each test starts the app through
 * AppSteps, sometimes first rewriting the seed text or naming the first page to wait for. It acts
 * by running view-model commands through TapAsync or on the main thread, then waits for pages and
 * values with ShownAsync and UntilAsync. It checks the screen, the container's services and the
 * server data in steps.State, and ends by asserting the app raised no unhandled exceptions.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Common.Ioc;
using QuaveRa.App.Common.Providers.AppWideSettings;
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.Developer.HomeTiles;
using QuaveRa.App.Member.Shared.AppUpgrade.Pages;
using QuaveRa.App.Member.Shared.Developer.DeveloperMenuPage;
using QuaveRa.App.Member.Shared.Developer.Popups;
using QuaveRa.App.Member.Shared.Models.ListItems;
using QuaveRa.App.Member.Shared.PopupDialog;
using QuaveRa.App.Member.Shared.PersonalTraining.TestPages;
using QuaveRa.App.Member.Shared.Services.Authentication;
using QuaveRa.App.Member.Shared.Views;
using QuaveRa.App.Member.Shared.Views.Member.Account.PersonalDetails;
using QuaveRa.App.Member.Shared.Views.Navigation.Browser;
using QuaveRa.App.Member.Shared.Views.Onboarding.BlankSurvey;
using QuaveRa.App.Member.Shared.Views.Welcome.BlockedMember;
using QuaveRa.App.Member.Shared.Views.Welcome.BrandSelectorPage;
using QuaveRa.App.Member.Shared.Views.Welcome.GuestJoin;
using QuaveRa.App.Member.Shared.Views.Welcome.JoinOrRestart;
using QuaveRa.App.Member.Shared.Views.Welcome.Login;
using QuaveRa.App.Member.Shared.Views.Welcome.TryFreeOrDayPass;
using QuaveRa.App.Member.Shared.Views.Welcome.WelcomePage;
using QuaveRa.Host.Platform;
using QuaveRa.Tests.Start;
using Xamarin.Forms;
using Xunit;

namespace QuaveRa.Tests.Jobs
{
    /// <summary>Brand, join, guest, upgrade, blocked, personal details, log out and the developer menu; signing in is in Start/SignInTests.</summary>
    [Collection(AppOnHostCollection.Name)]
    public class AccountJobsTests
    {
        /// <summary>
        /// The brand selector only shows up because StartAsync is told to wait for a
        /// BrandSelectorPage as its first page.
        /// </summary>
        [Fact]
        public async Task a_new_user_picks_another_brand_on_the_selector_and_the_app_switches_to_it()
        {
            // A new user goes from the promo page to the brand selector (GroupBrands.ShowBrandSelectorPage is on).
            await using var steps = await AppSteps.StartAsync(firstPage: page => page is BrandSelectorPage);
            // BrandButtons can still be null when the page first appears, so UntilAsync reads the
            // current page's view model again until the list exists. ToList takes a copy of the
            // buttons at that moment.
            var buttons = await AppSteps.UntilAsync(() => ((BrandSelectorPageViewModel)HostPlatform.Screen.CurrentPage.BindingContext).BrandButtons?.ToList(), b => b != null);
            // All four brand buttons are expected, and Single below throws unless exactly one of
            // them has the key "pfus".
            Assert.Equal(4, buttons.Count);
            var us = buttons.Single(b => b.Brand == "pfus");
            Assert.Equal("United States", us.Text);
            // The texts come from the last page in Describe(), which is read on the main thread.
            // No shown text may contain "!!".
            Assert.DoesNotContain(await HostPlatform.MainThread.InvokeAsync(() => HostPlatform.Screen.Describe().Last().Texts), t => t.Contains("!!"));

            // The brand key of the chosen button, not its label, is what goes to
            // SelectBrandCommand.
            await AppSteps.TapAsync<BrandSelectorPageViewModel>(vm => vm.SelectBrandCommand.Execute(us.Brand));

            // Once the brand is chosen, the app moves on to the welcome page.
            await AppSteps.ShownAsync<WelcomePage>();
            // The brand is stored, and its culture and settings apply.
            var chosen = await HostPlatform.MainThread.InvokeAsync(() =>
                (ContainerProvider.Container.Resolve<IAppWideSettingsProvider>().UserSelectedGroupBrand, CultureInfo.CurrentCulture.Name,
                 ContainerProvider.Container.Resolve<IAppConfiguration>().MemberServicesEmailAddress));
            // The three values are read inside InvokeAsync because CultureInfo.CurrentCulture
            // belongs to each thread, so only the main thread's culture shows what the app
            // applied. One tuple comparison checks the stored brand, the culture and a
            // brand-specific configuration value together.
            Assert.Equal(("pfus", "en-US", "memberservices@northfield.example"), chosen);
            // Every test ends with this check, so an exception the app swallowed while running the
            // flow still fails the test.
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task join_on_the_welcome_page_opens_the_join_web_page()
        {
            // Without arguments, StartAsync uses the seed unchanged and puts no condition on the
            // first page.
            await using var steps = await AppSteps.StartAsync();

            // Join on the welcome page leads to a choice page, and only that page's own Join opens
            // the web page.
            await AppSteps.TapAsync<WelcomePageViewModel>(vm => vm.JoinCommand.Execute(null));
            await AppSteps.ShownAsync<JoinOrRestartPage>();
            await AppSteps.TapAsync<JoinOrRestartPageViewModel>(vm => vm.JoinCommand.Execute(null));

            // AskedAsync returns the text of the host request that starts with "Browser: ".
            // Cutting off that prefix leaves the URL, and new Uri throws if it is not absolute.
            var opened = new Uri((await AppSteps.AskedAsync("Browser: ")).Substring("Browser: ".Length));
            Assert.EndsWith("/join", opened.AbsolutePath);
            // Only the utm_campaign pair is checked in the query; any other parameters are
            // allowed.
            Assert.Contains("utm_campaign=welcomepage_rejoin_join_cta", opened.Query);
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task a_guest_signs_up_with_a_gym_near_their_postcode_and_the_server_holds_the_new_guest()
        {
            await using var steps = await AppSteps.StartAsync();

            // The helper walks from the welcome page through the guest details form and presses
            // Next with these values.
            await EnterGuestDetailsAsync("Robin", "Guest", "robin.guest@example.com", "07700 900404", "SW1V 2AB", new DateTime(1995, 3, 14));
            await AppSteps.ShownAsync<GuestCreateMemberPage>();
            // Gyms load after the page appears. The condition g?.Count > 0 is false while the list
            // is null, so the wait also covers the list not being there yet.
            var gyms = await AppSteps.UntilAsync(() => ((GuestCreateMemberPageViewModel)HostPlatform.Screen.CurrentPage.BindingContext).AvailableGyms, g => g?.Count > 0);
            Assert.Equal("London Victoria", gyms.First().Gym.Name);
            // Setting the home gym and pressing Join happen in one main-thread call, so the
            // command runs with the gym already set.
            await AppSteps.TapAsync<GuestCreateMemberPageViewModel>(vm =>
            {
                vm.HomeGym.Value = gyms.First();
                vm.JoinCommand.Execute(null);
            });

            // The server side is polled by email until the new member record exists, and its
            // status and home gym are then compared with what was picked.
            var guest = await AppSteps.UntilAsync(() => steps.State.Members.FirstOrDefault(m => m.Email == "robin.guest@example.com"), m => m != null);
            Assert.Equal("Guest", guest.Status);
            Assert.Equal(gyms.First().Gym.Id, guest.HomeGymId);
            // Signed in as the new guest, the app asks the onboarding questions first.
            await AppSteps.ShownAsync<BlankSurveyPage>(page => HostPlatform.Screen.Describe().Last().Texts.Contains("Hi Robin"));
            // The test passes only if the guest account was created on the server and the
            // onboarding survey greets the guest by first name.
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task an_unsupported_app_version_is_stopped_on_the_upgrade_page_which_opens_the_store()
        {
            // The seed is changed by plain text replacement. If the seed's formatting ever stops
            // matching this exact text, nothing is replaced and the wait for MandatoryUpgradePage
            // never succeeds.
            await using var steps = await AppSteps.StartAsync(
                seed => seed.Replace("\"minimumAppVersion\": \"1\"", "\"minimumAppVersion\": \"2\""),
                page => page is MandatoryUpgradePage);

            // Describe is taken right after start, and its last page must be the upgrade page the
            // start waited for.
            var texts = HostPlatform.Screen.Describe().Last().Texts;
            Assert.DoesNotContain(texts, t => t.Contains("!!"));
            await AppSteps.TapAsync<MandatoryUpgradePageViewModel>(vm => vm.UpgradeAppCommand.Execute(null));

            var store = new Uri((await AppSteps.AskedAsync("Browser: ")).Substring("Browser: ".Length));
            // The store link is checked only by its scheme and host, plus the package id in its
            // query.
            Assert.Equal(("market", "details"), (store.Scheme, store.Host));
            Assert.Contains("id=com.quavera.member", store.Query);
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task a_suspended_member_sees_the_blocked_page_and_its_action_signs_them_out()
        {
            await using var steps = await AppSteps.StartAsync();

            // Which page follows sign-in depends on this seeded account, and here it must be the
            // blocked page.
            await steps.SignInAsync("casey.brown@example.com", "11223344");
            var blocked = await AppSteps.ShownAsync<BlockedMemberPage>();
            // The view model is read on the main thread, and its three texts are then checked for
            // content and for "!!".
            var shown = await HostPlatform.MainThread.InvokeAsync(() => (BlockedMemberPageViewModel)blocked.BindingContext);
            Assert.False(string.IsNullOrEmpty(shown.MessageText));
            Assert.DoesNotContain("!!", shown.MessageText + shown.ActionText + shown.PageTitle);

            // NextCommand is executed with no parameter, unlike the ICommand calls elsewhere that
            // pass null.
            await AppSteps.TapAsync<BlockedMemberPageViewModel>(vm => vm.NextCommand.Execute());

            // The blocked page's action must end on the login page, which the test name treats as
            // signing out.
            await AppSteps.ShownAsync<MemberLoginPage>();
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task a_guest_sees_their_details_and_deletes_their_account()
        {
            await using var steps = await AppSteps.StartAsync();
            // The rows and the delete option checked below depend on this seeded account being a
            // guest.
            await steps.SignInAsync("drew.hill@example.com", "55667788");

            var account = await AppSteps.OpenAccountAsync();
            // The details command is executed on the main thread directly, not through TapAsync,
            // and the page it opens is awaited next.
            await HostPlatform.MainThread.InvokeAsync(() => account.ViewPersonalDetailsCommand.Execute(null));
            var details = await AppSteps.ShownAsync<PersonalDetailsPage>();
            // The rows the page's grouped list binds to (the host screen does not describe grouped lists' rows).
            var rows = await AppSteps.UntilAsync(
                () => ((PersonalDetailsPageViewModel)details.BindingContext).PersonalDetails?.SelectMany(g => g).OfType<TextListItem>().Select(r => r.Title + ": " + r.Description).ToList(),
                r => r?.Count > 0);
            // Rows are read as "Title: Description", so these checks match values whatever their
            // row titles are.
            Assert.Contains(rows, r => r.EndsWith(": Drew"));
            Assert.Contains(rows, r => r.EndsWith(": W1U 3BW"));
            Assert.DoesNotContain(rows, r => r.Contains("!!"));

            // Guests get a delete button at the end of the list.
            await AppSteps.TapAsync<PersonalDetailsPageViewModel>(vm =>
                vm.PersonalDetails.SelectMany(g => g).OfType<CommandListItem>().Single(i => i.MainCommand == vm.DeleteAccountCommand).MainCommand.Execute(null));
            await AppSteps.ShownAsync<PopupDialogPage>();
            // Deletion happens only after the confirmation popup's action is pressed.
            await AppSteps.TapAsync<PopupDialogPageViewModel>(vm => vm.ActionCommand.Execute(null));

            await AppSteps.ShownAsync<MemberLoginPage>();
            // Besides returning to login, the member must be gone from the server data.
            Assert.DoesNotContain(steps.State.Members, m => m.Email == "drew.hill@example.com");
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task a_member_logs_out_from_the_account_tab_and_the_app_forgets_the_sign_in()
        {
            await using var steps = await AppSteps.StartAsync();
            await steps.SignInAsync("alex.morgan@example.com", "12345678");

            var account = await AppSteps.OpenAccountAsync();
            // The log-out item is found in the account menu by its automation id.
            await AppSteps.TapAccountMenuItemAsync(account, AutomationIdProvider.LogOut);
            await AppSteps.ShownAsync<PopupDialogPage>();
            await AppSteps.TapAsync<PopupDialogPageViewModel>(vm => vm.ActionCommand.Execute(null));

            await AppSteps.ShownAsync<MemberLoginPage>();
            Assert.DoesNotContain(HostPlatform.Screen.Describe().Last().Texts, t => t.Contains("!!"));
            // The container's token service is asked directly, so the test proves the stored
            // sign-in was removed and not just that the login page appeared.
            var signedIn = await ContainerProvider.Container.Resolve<ITokenValidationService>().HasAuthTokenAsync();
            Assert.False(signedIn);
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task the_developer_menus_pushed_test_pages_close_back_to_the_menu_and_it_displays_all_home_tiles()
        {
            // The developer menu is reached from the signed-in home page after skipping the
            // survey, through the account tab's menu item.
            await using var steps = await AppSteps.StartSignedInAsync();
            await AppSteps.SkipSurveyToHomeAsync();
            var account = await AppSteps.OpenAccountTabAsync();
            await AppSteps.TapAccountMenuItemAsync(account, AutomationIdProvider.DeveloperMenu);
            // The wait lasts until the menu page's view model has its Menus groups, since the
            // items below are looked up in them.
            var menu = (DeveloperMenuPageViewModel)(await AppSteps.WaitForPageAsync<DeveloperMenuPage>(p => ((DeveloperMenuPageViewModel)p.Page.BindingContext).Menus != null)).Page.BindingContext;

            // Each of the two items pushes its own test page. Closing it must return to the
            // developer menu before the next item is tapped.
            foreach (var text in new[] { "Snackbars", "Personal trainer details Page" })
            {
                await AppSteps.TapAsync(() => menu.ItemSelectedCommand.Execute(menu.Menus.SelectMany(m => m).First(i => i.Text == text)));
                // One wait accepts either test page type, because the loop does not track which
                // item it is on.
                await AppSteps.WaitForPageAsync<Page>(p => p.Page is SnackbarTestPage || p.Page is PersonalTrainerProfileTestPage);
                // CloseCommand is run on whatever ViewModelBase the top page has, so both test
                // pages must derive from it.
                await AppSteps.TapAsync<ViewModelBase>(vm => vm.CloseCommand.Execute(null));
                await AppSteps.WaitForPageAsync<DeveloperMenuPage>();
            }

            // The "Display All Tiles" item is found by its exact text, as in the loop.
            await AppSteps.TapAsync(() => menu.ItemSelectedCommand.Execute(menu.Menus.SelectMany(m => m).First(i => i.Text == "Display All Tiles")));
            // Two tile titles stand for the whole tile gallery having rendered.
            await AppSteps.WaitForPageAsync<HomeTilesTestPage>(p => p.Texts.Contains("Positive High Notification with URL") && p.Texts.Contains("Gym attendance - Refreshing"));
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task a_former_member_restarts_after_logging_in_and_the_restart_page_opens_in_the_browser_page()
        {
            // The seed is rewritten in two places. String.Replace changes every "Frozen" status to
            // "Cancelled", and the restart link gets a query with a utm_ parameter, an encoded
            // ampersand in a value, a parameter with no value and a key used twice.
            await using var steps = await AppSteps.StartAsync(seed => seed.Replace("\"status\": \"Frozen\"", "\"status\": \"Cancelled\"")
                .Replace("\"Restart\": \"https://www.fitness-operator.example/%culture%/join/restart", "\"Restart\": \"https://www.fitness-operator.example/%culture%/join/restart?utm_source=app&ref=a%26b&preview&a=1&a=2"));

            await AppSteps.TapAsync<WelcomePageViewModel>(vm => vm.JoinCommand.Execute(null));
            await AppSteps.ShownAsync<JoinOrRestartPage>();
            // Restart on the choice page asks for the former member's sign-in before anything is
            // opened.
            await AppSteps.TapAsync<JoinOrRestartPageViewModel>(vm => vm.RestartCommand.Execute(null));
            await AppSteps.ShownAsync<RestartMembershipLoginPage>();
            await AppSteps.TapAsync<RestartMembershipLoginPageViewModel>(vm =>
            {
                // The email, the passcode and the login command are set and run in one main-thread
                // call.
                vm.EmailAddress.Value = "jamie.patel@example.com";
                vm.Passcode.Value = "87654321";
                vm.LoginCommand.Execute();
            });

            var browser = await AppSteps.ShownAsync<BrowserPage>();
            // The URL is read from the browser page's view model after its UTM codes have been
            // removed.
            var url = await HostPlatform.MainThread.InvokeAsync(() => ((BrowserPageViewModel)browser.BindingContext).InitialUrlWithoutUtmCodes);
            Assert.EndsWith("/join/restart", new Uri(url).AbsolutePath);
            var query = System.Web.HttpUtility.ParseQueryString(new Uri(url).Query);
            // ParseQueryString gives "preview", which has no '=', a null key. So after removal the
            // keys are ref, null and a, in that order, and utm_source is gone.
            Assert.Equal(new[] { "ref", null, "a" }, query.AllKeys);
            // The values are joined in key order. ref decodes to "a&b", the null key holds
            // "preview", and a keeps both of its values, 1 and 2. A lost, merged or re-encoded
            // value would fail this check.
            Assert.Equal(new[] { "a&b", "preview", "1", "2" }, query.GetValues("ref").Concat(query.GetValues(null)).Concat(query.GetValues("a")));
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task an_email_that_already_has_an_account_leads_to_the_email_in_use_page()
        {
            await using var steps = await AppSteps.StartAsync();

            // These details use an email that the seed already holds.
            await EnterGuestDetailsAsync("Alex", "Morgan", "alex.morgan@example.com", "07700 900101", "SW1V 2AB", new DateTime(1990, 4, 12));

            await AppSteps.ShownAsync<GuestEmailInUsePage>();
            // Single proves that no second member was created for the email that is already in
            // use.
            Assert.Single(steps.State.Members, m => m.Email == "alex.morgan@example.com");
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        /// <summary>From the welcome page: Try, then Try the app, then the guest's details and Next.</summary>
        private static async Task EnterGuestDetailsAsync(string firstName, string lastName, string email, string mobile, string postcode, DateTime dateOfBirth)
        {
            // Each step waits for its page before acting, so a tap never goes to the wrong view
            // model.
            await AppSteps.TapAsync<WelcomePageViewModel>(vm => vm.TryCommand.Execute(null));
            await AppSteps.ShownAsync<TryFreeOrDayPassPage>();
            await AppSteps.TapAsync<TryFreeOrDayPassPageViewModel>(vm => vm.TryTheAppCommand.Execute(null));
            await AppSteps.ShownAsync<GuestPersonalDetailsPage>();
            // All fields and Next are set and pressed in one main-thread call, so the command
            // validates a form that is already complete.
            await AppSteps.TapAsync<GuestPersonalDetailsPageViewModel>(vm =>
            {
                vm.FirstName.Value = firstName;
                vm.LastName.Value = lastName;
                vm.EmailAddress.Value = email;
                vm.MobileNumber.Value = mobile;
                vm.Postcode.Value = postcode;
                vm.DateOfBirth.Value = dateOfBirth;
                vm.NextStepCommand.Execute(null);
            });
        }
    }
}
