/*
 * Drives the member app's Account area end to end. Each test starts the app against an in-process
 * stub API server, may edit the seeded member record before signing in, then moves through pages
 * by tapping menu items and executing view-model commands on the main thread. Results are checked
 * in two places: the view models and the server's seeded state. Dialogs are answered through
 * HostDevice.DialogAnswer and recorded in HostDevice.Asked, which some tests inspect afterwards.
 * Every test ends by asserting that the app recorded no unhandled exceptions; the shared xUnit
 * collection keeps these tests from running in parallel with the others in it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.Models.ListItems;
using QuaveRa.App.Member.Shared.Views.Member.Account;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.PopupDialog;
using QuaveRa.App.Member.Shared.Views.Member.Feedback;
using QuaveRa.App.Member.Shared.Views.Member.Account.BringAFriend;
using QuaveRa.App.Member.Shared.Views.Member.Account.GymMembership;
using QuaveRa.App.Member.Shared.Views.Member.Account.LeavingQuaveRa;
using QuaveRa.App.Member.Shared.Views.Member.Account.PremiumBenefits;
using QuaveRa.App.Member.Shared.Views.Navigation.Browser;
using QuaveRa.App.Member.Shared.Views;
using QuaveRa.App.Member.Shared.Views.ThankYou;
using QuaveRa.Host.Droid;
using QuaveRa.Host.Platform;
using QuaveRa.Stubs.ApiServer;
using QuaveRa.Tests.Start;
using Xamarin.Forms;
using Xunit;

namespace QuaveRa.Tests.Jobs
{
    [Collection(AppOnHostCollection.Name)]
    public class MembershipJobsTests
    {
        /// <summary>Starts the app against the in-process server, lets the test change the member's seeded data, then signs in.</summary>
        private static async Task<AppSteps> SignInAsync(string email, string pin, Action<Member> before = null)
        {
            // The server state exists only once the app has started, and the hook must run before
            // sign-in so the app loads the edited member rather than the default seed.
            var steps = await AppSteps.StartAsync();
            // The hook gets the server's own Member object, so its changes are made in place in
            // the stub's state, not on a copy.
            before?.Invoke(Seeded(steps, email));
            await steps.SignInAsync(email, pin);
            return steps;
        }

        /// <summary>Opens the Account tab (the onboarding survey skipped if the app asks it first) and taps the menu item.</summary>
        private static async Task TapAccountMenuItemAsync(string automationId)
            => await AppSteps.TapAccountMenuItemAsync(await AppSteps.OpenAccountAsync(), automationId);

        /// <summary>Fails when the screen shows a text whose translation is missing ("!!Category.Key!!").</summary>
        private static async Task AssertNoMissingTextsAsync()
        {
            // Reading the visual tree has to happen on the main thread; the texts of every page on
            // screen are flattened into one list.
            var texts = await HostPlatform.MainThread.InvokeAsync(() => HostPlatform.Screen.Describe().SelectMany(p => p.Texts).ToList());
            // Any text containing "!!" fails the test, so a real text with two exclamation marks
            // would also trip it.
            Assert.DoesNotContain(texts, text => text.Contains("!!"));
        }

        /// <summary>
        /// Single throws when no member or more than one member has this email, which catches a
        /// test using an address that isn't seeded.
        /// </summary>
        private static Member Seeded(AppSteps steps, string email) => steps.State.Members.Single(m => m.Email == email);

        /// <summary>
        /// The cast throws if the shown page is bound to some other view model type.
        /// </summary>
        private static async Task<TViewModel> WaitForPageAsync<TPage, TViewModel>() where TPage : Page
            => (TViewModel)(await AppSteps.ShownAsync<TPage>()).BindingContext;

        [Fact]
        public async Task a_frozen_member_sees_the_membership_and_unfreezes_it_after_confirming()
        {
            // No seeding hook here, so the test depends on this member's default seed being
            // frozen: the last row is expected to offer "Unfreeze".
            await using var steps = await SignInAsync("jamie.patel@example.com", "87654321");
            // Only Confirm dialogs are accepted; any other kind gets null from the answer
            // function.
            HostDevice.DialogAnswer = dialog => dialog.Kind == "Confirm" ? true : null;

            await TapAccountMenuItemAsync(AutomationIdProvider.YourGymMembership);
            var membership = await WaitForPageAsync<GymMembershipPage, GymMembershipPageViewModel>();
            // Polls until the grouped list, flattened, holds at least three action rows; the first
            // is taken as the home gym row and the last as the freeze row.
            var items = await AppSteps.UntilAsync(() => membership.MembershipDetailsList?.SelectMany(g => g).OfType<ActionButtonListItem>().ToList(), l => l?.Count >= 3);
            var homeGym = items.First();
            var freeze = items.Last();
            Assert.Equal("Manchester Piccadilly", homeGym.Description);
            Assert.True(homeGym.ActionButtonIsVisible);
            Assert.Equal("Unfreeze membership", freeze.ActionButtonText);
            Assert.True(freeze.ActionButtonIsVisible);

            // Executing the command on the main thread stands in for the button tap.
            await HostPlatform.MainThread.InvokeAsync(() => freeze.ActionButtonCommand.Execute(null));

            // The last row switching to "Freeze membership" shows that the app got the server's
            // reply and rebuilt the list.
            var unfrozen = await AppSteps.UntilAsync(
                () => membership.MembershipDetailsList?.SelectMany(g => g).OfType<ActionButtonListItem>().Last(),
                item => item.ActionButtonText == "Freeze membership");
            // The server's record must have changed too, not just the label on screen.
            Assert.Equal("NotFrozen", Seeded(steps, "jamie.patel@example.com").Membership.FreezeStatus);
            Assert.Contains(HostDevice.Asked, asked => asked.StartsWith("Confirm"));
            Assert.True(unfrozen.ActionButtonIsVisible);
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        /// <summary>What the web page does at the end of a journey: the browser reaches the URL.</summary>
        private static Task BrowserReachesAsync(BrowserPage browser, string url)
            => HostPlatform.MainThread.InvokeAsync(() => ((IWebViewController)browser.FindByName<WebView>("BrowserWindow")).SendNavigated(
                new WebNavigatedEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url, WebNavigationResult.Success)));

        [Fact]
        public async Task a_standard_member_upgrades_on_the_web_and_sees_the_thank_you_page_when_the_journey_finishes()
        {
            // Captured inside the hook so the test can read the server's record later without
            // another lookup.
            Member jamie = null;
            await using var steps = await SignInAsync("jamie.patel@example.com", "87654321", member =>
            {
                jamie = member;
                // Overrides the default seed (frozen, per the first test) so that the membership
                // page reaches the premium banner this test waits for.
                member.Status = "Active";
                member.Membership.FreezeStatus = "NotFrozen";
            });

            await TapAccountMenuItemAsync(AutomationIdProvider.YourGymMembership);
            var membership = await WaitForPageAsync<GymMembershipPage, GymMembershipPageViewModel>();
            await AppSteps.UntilAsync(() => membership.ShowPremiumBanner, shown => shown);
            await HostPlatform.MainThread.InvokeAsync(() => membership.UpgradeFromBannerCommand.Execute(null));
            var benefits = await WaitForPageAsync<PremiumBenefitsPage, PremiumBenefitsPageViewModel>();
            await HostPlatform.MainThread.InvokeAsync(() => benefits.Upgrade.Execute());

            // The browser page is recognised by being the top page on the stack.
            var screen = await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is BrowserPage, AppSteps.Wait);
            var browser = (BrowserPage)screen.Last().Page;
            // InitialUrl is unescaped first, since it can carry the target address percent-encoded
            // inside a larger URL.
            Assert.Contains("https://www.fitness-operator.example/en-gb/account/upgrade/premium", Uri.UnescapeDataString(((BrowserPageViewModel)browser.BindingContext).InitialUrl));

            // Simulates the web page finishing its journey; reaching this address is what takes
            // the app to the thank-you page.
            await BrowserReachesAsync(browser, "https://www.fitness-operator.example/en-gb/members/profile?updated=4");
            await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is ThankYouUpgradePage, AppSteps.Wait);
            await AssertNoMissingTextsAsync();
            // The upgrade happens on the website, not through the stub API, so the server record
            // still says Standard.
            Assert.Equal("Standard", jamie.Membership.Level);
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task a_member_opens_leaving_from_the_membership_page_and_the_cancel_page_of_the_web_site()
        {
            await using var steps = await SignInAsync("alex.morgan@example.com", "12345678");

            await TapAccountMenuItemAsync(AutomationIdProvider.YourGymMembership);
            var membership = await WaitForPageAsync<GymMembershipPage, GymMembershipPageViewModel>();
            await HostPlatform.MainThread.InvokeAsync(() => membership.LeavingQuaveRaCommand.Execute(null));
            var leaving = await WaitForPageAsync<LeavingQuaveRaPage, LeavingQuaveRaPageViewModel>();
            // The stop button appears only after the page has loaded, so the test waits before
            // checking texts or tapping.
            await AppSteps.UntilAsync(() => leaving.IsStopMembershipVisible, visible => visible);
            await AssertNoMissingTextsAsync();
            await HostPlatform.MainThread.InvokeAsync(() => leaving.StopMembershipCommand.Execute());

            var screen = await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is BrowserPage, AppSteps.Wait);
            Assert.Contains("https://www.fitness-operator.example/en-gb/account/cancel", Uri.UnescapeDataString(((BrowserPageViewModel)screen.Last().Page.BindingContext).InitialUrl));
            // Opening the web cancel page changes nothing on the server: the member stays Active.
            Assert.Equal("Active", Seeded(steps, "alex.morgan@example.com").Status);
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task a_premium_member_removes_the_buddy_then_shares_an_invite_link()
        {
            await using var steps = await SignInAsync("alex.morgan@example.com", "12345678");

            await TapAccountMenuItemAsync(AutomationIdProvider.BringABuddy);
            var buddyPage = await WaitForPageAsync<BringABuddyPage, BringABuddyPageViewModel>();
            // SingleOrDefault throws if more than one action row exists; the page is expected to
            // hold exactly one, the buddy row.
            var buddy = await AppSteps.UntilAsync(() => buddyPage.BringABuddyItemsList?.OfType<ActionButtonListItem>().SingleOrDefault(), item => item != null);
            Assert.Equal("Remove buddy", buddy.ActionButtonText);
            var seededBuddy = Seeded(steps, "alex.morgan@example.com").Buddies.Single();
            Assert.Equal($"{seededBuddy.FirstName} {seededBuddy.LastName}", buddy.Description);
            // Three items in all: the one action row plus two rows that are not action rows.
            Assert.Equal(3, buddyPage.BringABuddyItemsList.Count);
            await AssertNoMissingTextsAsync();

            await HostPlatform.MainThread.InvokeAsync(() => buddy.ActionButtonCommand.Execute(null));
            // Removing a buddy first opens a confirmation popup; its action command accepts it.
            var confirm = await WaitForPageAsync<PopupDialogPage, PopupDialogPageViewModel>();
            await HostPlatform.MainThread.InvokeAsync(() => confirm.ActionCommand.Execute(null));

            // After the removal, the single action row turns into the invite row, which confirms
            // the list was rebuilt.
            var invite = await AppSteps.UntilAsync(() => buddyPage.BringABuddyItemsList?.OfType<ActionButtonListItem>().SingleOrDefault(), item => item?.ActionButtonText == "Invite a buddy");
            Assert.Empty(Seeded(steps, "alex.morgan@example.com").Buddies);
            await HostPlatform.MainThread.InvokeAsync(() => invite.ActionButtonCommand.Execute(null));

            // Sharing is recorded by the host as an "Share:"-prefixed entry, polled for because it
            // arrives asynchronously.
            var shared = await AppSteps.UntilAsync(() => HostDevice.Asked.FirstOrDefault(asked => asked.StartsWith("Share:")), asked => asked != null);
            Assert.Contains("London Victoria", shared);
            // The invite link carries a member-specific invite code; only its fixed prefix is
            // checked.
            Assert.Contains("/en-gb/join?buddyInvite=PG-1001-", shared);
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task A_standard_member_without_buddies_is_offered_the_premium_upgrade_on_the_buddy_page()
        {
            Member jamie = null;
            await using var steps = await SignInAsync("jamie.patel@example.com", "87654321", member =>
            {
                jamie = member;
                member.Status = "Active";
                member.Membership.FreezeStatus = "NotFrozen";
            });

            await TapAccountMenuItemAsync(AutomationIdProvider.BringABuddy);
            var buddyPage = await WaitForPageAsync<BringABuddyPage, BringABuddyPageViewModel>();
            var upgrade = await AppSteps.UntilAsync(() => buddyPage.BringABuddyItemsList?.OfType<ActionButtonListItem>().SingleOrDefault(), item => item != null);
            // With no buddy row, the list has two items instead of three, and the only action row
            // offers the upgrade.
            Assert.Equal(2, buddyPage.BringABuddyItemsList.Count);
            Assert.Equal("Upgrade", upgrade.ActionButtonText);
            Assert.Equal("Upgrade your membership to bring a buddy.", upgrade.Description);
            await HostPlatform.MainThread.InvokeAsync(() => upgrade.ActionButtonCommand.Execute(null));

            await WaitForPageAsync<PremiumBenefitsPage, PremiumBenefitsPageViewModel>();
            // Tapping Upgrade only opens the benefits page; the server record is untouched.
            Assert.Equal("Standard", jamie.Membership.Level);
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task a_member_gives_a_one_star_rating_which_needs_a_message_and_the_server_stores_it()
        {
            await using var steps = await SignInAsync("alex.morgan@example.com", "12345678");

            await TapAccountMenuItemAsync(AutomationIdProvider.Feedback);
            var categories = await WaitForPageAsync<FeedbackCategoryPage, FeedbackCategoryPageViewModel>();
            // The command takes the enum value itself, not a list item.
            await HostPlatform.MainThread.InvokeAsync(() => categories.SelectCategoryCommand.Execute(FeedbackCategory.OverallExperience));
            Assert.Equal("Your overall experience", categories.Categories.First().Title);
            var feedback = await WaitForPageAsync<FeedbackPage, FeedbackPageViewModel>();
            await AssertNoMissingTextsAsync();

            // Rating and CanExecute run in one main-thread call, so the check sees a one-star
            // rating with no message yet: sending must be refused.
            var canSendWithoutMessage = await HostPlatform.MainThread.InvokeAsync(() =>
            {
                feedback.Rating = 1;
                return feedback.SendFeedback.CanExecute();
            });
            Assert.False(canSendWithoutMessage);
            await HostPlatform.MainThread.InvokeAsync(() =>
            {
                feedback.Message = "The changing rooms were cold.";
                feedback.SendFeedback.Execute();
            });

            // Leaving the feedback page is the sign that sending finished.
            await HostPlatform.Screen.WaitForAsync(pages => !(pages.LastOrDefault()?.Page is FeedbackPage), AppSteps.Wait);
            // Assert.Single both checks there is exactly one stored entry and returns it; the
            // fields are stored by name, with the enums as their names ("OverallExperience",
            // "OneStar").
            var stored = Assert.Single(Seeded(steps, "alex.morgan@example.com").Feedback);
            Assert.Equal("OverallExperience", (string)stored["category"]);
            Assert.Equal("OneStar", (string)stored["rating"]);
            Assert.Equal("The changing rooms were cold.", (string)stored["message"]);
            Assert.Empty(steps.App.UnhandledExceptions);
        }
    }
}
