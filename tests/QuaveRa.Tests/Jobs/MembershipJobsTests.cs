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
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard;
using QuaveRa.App.Member.Shared.Views.Onboarding.BlankSurvey;
using QuaveRa.App.Member.Shared.Views.Welcome.Login;
using QuaveRa.App.Member.Shared.Views.Welcome.WelcomePage;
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
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(60);

        /// <summary>
        /// Signs the member in on the login page against the in-process server; a first sign-in answers the onboarding
        /// questions (first answer each) and taps Get started, as the member would.
        /// </summary>
        private static async Task<StartedApp> SignInAsync(WebApplication server, string email, string pin)
        {
            foreach (var name in new[] { "CustomerApiBaseUrl", "TrainingApiBaseUrl", "WebSiteBaseUrl", "IdentityServer__Brands__Authority" })
            {
                Environment.SetEnvironmentVariable(name, server.Urls.Single());
            }

            var app = await StartedApp.StartAsync();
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
                await HostPlatform.MainThread.InvokeAsync(() => ((BlankSurveyPageViewModel)survey.BindingContext).SkipCommand.Execute(null));
                await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is HomeTabPage, Wait);
            }

            return app;
        }

        /// <summary>Opens the Account tab, waits for its menu and taps the item with the automation id.</summary>
        private static async Task TapAccountMenuItemAsync(string automationId)
        {
            await HostPlatform.MainThread.InvokeAsync(() =>
            {
                Element tabbed = HostPlatform.Screen.CurrentPage;
                while (!(tabbed is TabbedPage))
                {
                    tabbed = tabbed.Parent;
                }

                ((TabbedPage)tabbed).CurrentPage = ((TabbedPage)tabbed).Children.First(child => child is MemberAccountPage || (child as NavigationPage)?.RootPage is MemberAccountPage);
            });
            var page = (await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is MemberAccountPage, Wait)).Last().Page;
            var account = (MemberAccountPageViewModel)page.BindingContext;
            var item = await UntilAsync(() => account.Menus?.SelectMany(m => m).FirstOrDefault(i => i.AutomationId == automationId), i => i != null);
            await HostPlatform.MainThread.InvokeAsync(() => account.MenuItemTappedCommand.Execute(item));
            System.Console.WriteLine("tapped " + item.Text + " cmd " + item.Command);
        }

        /// <summary>Waits until the value read on the main thread meets the condition.</summary>
        private static async Task<T> UntilAsync<T>(Func<T> read, Func<T, bool> condition)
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

        /// <summary>Fails when the screen shows a text whose translation is missing ("!!Category.Key!!").</summary>
        private static async Task AssertNoMissingTextsAsync()
        {
            var texts = await HostPlatform.MainThread.InvokeAsync(() => HostPlatform.Screen.Describe().SelectMany(p => p.Texts).ToList());
            Assert.DoesNotContain(texts, text => text.Contains("!!"));
        }

        private static Member Seeded(WebApplication server, string email)
            => server.Services.GetRequiredService<ServerState>().Members.Single(m => m.Email == email);

        private static async Task<TViewModel> WaitForPageAsync<TPage, TViewModel>() where TPage : Page
        {
            var screen = await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is TPage, Wait);
            return (TViewModel)screen.Last().Page.BindingContext;
        }

        [Fact]
        public async Task Job26_a_frozen_member_sees_the_membership_and_unfreezes_it_after_confirming()
        {
            await using var server = ApiServerHost.Start("http://127.0.0.1:0");
            var app = await SignInAsync(server, "jamie.patel@example.com", "87654321");
            HostDevice.DialogAnswer = dialog => dialog.Kind == "Confirm" ? true : null;

            await TapAccountMenuItemAsync(AutomationIdProvider.YourGymMembership);
            var membership = await WaitForPageAsync<GymMembershipPage, GymMembershipPageViewModel>();
            var items = await UntilAsync(() => membership.MembershipDetailsList?.SelectMany(g => g).OfType<ActionButtonListItem>().ToList(), l => l?.Count >= 3);
            var homeGym = items.First();
            var freeze = items.Last();
            Assert.Equal("Manchester Piccadilly", homeGym.Description);
            Assert.True(homeGym.ActionButtonIsVisible);
            Assert.Equal("Unfreeze membership", freeze.ActionButtonText);
            Assert.True(freeze.ActionButtonIsVisible);

            await HostPlatform.MainThread.InvokeAsync(() => freeze.ActionButtonCommand.Execute(null));

            var unfrozen = await UntilAsync(
                () => membership.MembershipDetailsList?.SelectMany(g => g).OfType<ActionButtonListItem>().Last(),
                item => item.ActionButtonText == "Freeze membership");
            Assert.Equal("NotFrozen", Seeded(server, "jamie.patel@example.com").Membership.FreezeStatus);
            Assert.Contains(HostDevice.Asked, asked => asked.StartsWith("Confirm"));
            Assert.True(unfrozen.ActionButtonIsVisible);
            Assert.Empty(app.UnhandledExceptions);
        }

        /// <summary>What the web page does at the end of a journey: the browser reaches the URL.</summary>
        private static Task BrowserReachesAsync(BrowserPage browser, string url)
            => HostPlatform.MainThread.InvokeAsync(() => ((IWebViewController)browser.FindByName<WebView>("BrowserWindow")).SendNavigated(
                new WebNavigatedEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url, WebNavigationResult.Success)));

        [Fact]
        public async Task Job27_a_standard_member_upgrades_on_the_web_and_sees_the_thank_you_page_when_the_journey_finishes()
        {
            await using var server = ApiServerHost.Start("http://127.0.0.1:0");
            var jamie = Seeded(server, "jamie.patel@example.com");
            jamie.Status = "Active";
            jamie.Membership.FreezeStatus = "NotFrozen";
            var app = await SignInAsync(server, "jamie.patel@example.com", "87654321");

            await TapAccountMenuItemAsync(AutomationIdProvider.YourGymMembership);
            var membership = await WaitForPageAsync<GymMembershipPage, GymMembershipPageViewModel>();
            await UntilAsync(() => membership.ShowPremiumBanner, shown => shown);
            await HostPlatform.MainThread.InvokeAsync(() => membership.UpgradeFromBannerCommand.Execute(null));
            var benefits = await WaitForPageAsync<PremiumBenefitsPage, PremiumBenefitsPageViewModel>();
            await HostPlatform.MainThread.InvokeAsync(() => benefits.Upgrade.Execute());

            var screen = await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is BrowserPage, Wait);
            var browser = (BrowserPage)screen.Last().Page;
            Assert.Contains("https://www.fitness-operator.example/en-gb/account/upgrade/premium", Uri.UnescapeDataString(((BrowserPageViewModel)browser.BindingContext).InitialUrl));

            await BrowserReachesAsync(browser, "https://www.fitness-operator.example/en-gb/members/profile?updated=4");
            await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is ThankYouUpgradePage, Wait);
            await AssertNoMissingTextsAsync();
            Assert.Equal("Standard", jamie.Membership.Level);
            Assert.Empty(app.UnhandledExceptions);
        }

        [Fact]
        public async Task Job28_a_member_opens_leaving_from_the_membership_page_and_the_cancel_page_of_the_web_site()
        {
            await using var server = ApiServerHost.Start("http://127.0.0.1:0");
            var app = await SignInAsync(server, "alex.morgan@example.com", "12345678");

            await TapAccountMenuItemAsync(AutomationIdProvider.YourGymMembership);
            var membership = await WaitForPageAsync<GymMembershipPage, GymMembershipPageViewModel>();
            await HostPlatform.MainThread.InvokeAsync(() => membership.LeavingQuaveRaCommand.Execute(null));
            var leaving = await WaitForPageAsync<LeavingQuaveRaPage, LeavingQuaveRaPageViewModel>();
            await UntilAsync(() => leaving.IsStopMembershipVisible, visible => visible);
            await AssertNoMissingTextsAsync();
            await HostPlatform.MainThread.InvokeAsync(() => leaving.StopMembershipCommand.Execute());

            var screen = await HostPlatform.Screen.WaitForAsync(pages => pages.LastOrDefault()?.Page is BrowserPage, Wait);
            Assert.Contains("https://www.fitness-operator.example/en-gb/account/cancel", Uri.UnescapeDataString(((BrowserPageViewModel)screen.Last().Page.BindingContext).InitialUrl));
            Assert.Equal("Active", Seeded(server, "alex.morgan@example.com").Status);
            Assert.Empty(app.UnhandledExceptions);
        }

        [Fact]
        public async Task Job29_a_premium_member_removes_the_buddy_then_shares_an_invite_link()
        {
            await using var server = ApiServerHost.Start("http://127.0.0.1:0");
            var app = await SignInAsync(server, "alex.morgan@example.com", "12345678");

            await TapAccountMenuItemAsync(AutomationIdProvider.BringABuddy);
            var buddyPage = await WaitForPageAsync<BringABuddyPage, BringABuddyPageViewModel>();
            var buddy = await UntilAsync(() => buddyPage.BringABuddyItemsList?.OfType<ActionButtonListItem>().SingleOrDefault(), item => item != null);
            Assert.Equal("Remove buddy", buddy.ActionButtonText);
            Assert.Equal(3, buddyPage.BringABuddyItemsList.Count);
            await AssertNoMissingTextsAsync();

            await HostPlatform.MainThread.InvokeAsync(() => buddy.ActionButtonCommand.Execute(null));
            var confirm = await WaitForPageAsync<PopupDialogPage, PopupDialogPageViewModel>();
            await HostPlatform.MainThread.InvokeAsync(() => confirm.ActionCommand.Execute(null));

            var invite = await UntilAsync(() => buddyPage.BringABuddyItemsList?.OfType<ActionButtonListItem>().SingleOrDefault(), item => item?.ActionButtonText == "Invite a buddy");
            Assert.Empty(Seeded(server, "alex.morgan@example.com").Buddies);
            await HostPlatform.MainThread.InvokeAsync(() => invite.ActionButtonCommand.Execute(null));

            var shared = await UntilAsync(() => HostDevice.Asked.FirstOrDefault(asked => asked.StartsWith("Share:")), asked => asked != null);
            Assert.Contains("London Victoria", shared);
            Assert.Contains("/en-gb/join?buddyInvite=PG-1001-", shared);
            Assert.Empty(app.UnhandledExceptions);
        }

        [Fact]
        public async Task A_standard_member_without_buddies_is_offered_the_premium_upgrade_on_the_buddy_page()
        {
            await using var server = ApiServerHost.Start("http://127.0.0.1:0");
            var jamie = Seeded(server, "jamie.patel@example.com");
            jamie.Status = "Active";
            jamie.Membership.FreezeStatus = "NotFrozen";
            var app = await SignInAsync(server, "jamie.patel@example.com", "87654321");

            await TapAccountMenuItemAsync(AutomationIdProvider.BringABuddy);
            var buddyPage = await WaitForPageAsync<BringABuddyPage, BringABuddyPageViewModel>();
            var upgrade = await UntilAsync(() => buddyPage.BringABuddyItemsList?.OfType<ActionButtonListItem>().SingleOrDefault(), item => item != null);
            Assert.Equal(2, buddyPage.BringABuddyItemsList.Count);
            Assert.Equal("Upgrade", upgrade.ActionButtonText);
            Assert.Equal("Upgrade your membership to bring a buddy.", upgrade.Description);
            await HostPlatform.MainThread.InvokeAsync(() => upgrade.ActionButtonCommand.Execute(null));

            await WaitForPageAsync<PremiumBenefitsPage, PremiumBenefitsPageViewModel>();
            Assert.Equal("Standard", jamie.Membership.Level);
            Assert.Empty(app.UnhandledExceptions);
        }

        [Fact]
        public async Task Job31_a_member_gives_a_one_star_rating_which_needs_a_message_and_the_server_stores_it()
        {
            await using var server = ApiServerHost.Start("http://127.0.0.1:0");
            var app = await SignInAsync(server, "alex.morgan@example.com", "12345678");

            await TapAccountMenuItemAsync(AutomationIdProvider.Feedback);
            var categories = await WaitForPageAsync<FeedbackCategoryPage, FeedbackCategoryPageViewModel>();
            await HostPlatform.MainThread.InvokeAsync(() => categories.SelectCategoryCommand.Execute(FeedbackCategory.OverallExperience));
            Assert.Equal("Your overall experience", categories.Categories.First().Title);
            var feedback = await WaitForPageAsync<FeedbackPage, FeedbackPageViewModel>();
            await AssertNoMissingTextsAsync();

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

            await HostPlatform.Screen.WaitForAsync(pages => !(pages.LastOrDefault()?.Page is FeedbackPage), Wait);
            var stored = Assert.Single(Seeded(server, "alex.morgan@example.com").Feedback);
            Assert.Equal("OverallExperience", (string)stored["category"]);
            Assert.Equal("OneStar", (string)stored["rating"]);
            Assert.Equal("The changing rooms were cold.", (string)stored["message"]);
            Assert.Empty(app.UnhandledExceptions);
        }
    }
}
