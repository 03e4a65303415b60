using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using QuaveRa.App.Member.Shared.Views.Member.Account.Inbox;
using QuaveRa.App.Member.Shared.Views.Member.Account.Profile;
using QuaveRa.App.Member.Shared.Views.Member.AppPreferences;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard;
using QuaveRa.App.Member.Shared.Views.Member.GymEntry;
using QuaveRa.App.Member.Shared.Views.Navigation.Browser;
using QuaveRa.App.Member.Shared.Views.Onboarding.BlankSurvey;
using QuaveRa.Host.Platform;
using QuaveRa.Tests.Start;
using Xunit;

namespace QuaveRa.Tests.Jobs
{
    /// <summary>The Home area's jobs, driven from the program's start: Alex signs in on the login page against the in-process ApiServer.</summary>
    [Collection(AppOnHostCollection.Name)]
    public class HomeJobsTests
    {
        private const string Alex = "alex.morgan@example.com";

        [Fact]
        public async Task Job9_the_dashboard_shows_the_tiles_the_rules_allow_for_the_member_in_the_configured_order()
        {
            await using var steps = await HomeAppSteps.SignInAsync();
            var home = await HomeAppSteps.SkipSurveyToHomeAsync();
            var you = await HomeAppSteps.UntilAsync(() => home.TilesYou.Select(t => t.View.Name).ToList(), tiles => tiles.Contains("MemberBenefitsTile"));
            var gym = await HomeAppSteps.UntilAsync(() => home.TilesYourGym.Select(t => t.View.Name).ToList(), tiles => tiles.Contains("FeedbackTile"));

            // Alex: active, premium, home gym London Victoria, a booking tomorrow, visits this month, one buddy allowed.
            Assert.Equal(new[] { "AppUpgradeNotificationTile", "GlobalNotificationTile", "AchievementBadgeTile", "TrainingTile", "DigitalClassesTile",
                                 "IndividualWorkoutsTile", "BookingsTile", "GymActivityTile", "BringABuddyTile", "MemberBenefitsTile" }, you);
            Assert.Equal(new[] { "GymSelectorTile", "GymInfoTile", "GymBusynessTile", "EquipmentGuidesTile", "PersonalTrainerTile",
                                 "PersonalTrainingTile", "PinRevealTile", "FeedbackTile" }, gym);
            var texts = (await HomeAppSteps.WaitForPageAsync<HomeTabPage>(p => p.Texts.Contains("Member benefits"))).Texts.ToList();
            Assert.True(texts.IndexOf(steps.State.Seed.GlobalMessage["message"].ToString()) < texts.IndexOf("Bring a buddy"));
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task Job9_a_frozen_member_is_offered_to_unfreeze_and_no_upgrade_the_server_does_not_offer()
        {
            await using var steps = await HomeAppSteps.SignInAsync("jamie.patel@example.com", "87654321");
            var home = await HomeAppSteps.SkipSurveyToHomeAsync();
            var you = await HomeAppSteps.UntilAsync(() => home.TilesYou.Select(t => t.View.Name).ToList(), tiles => tiles.Contains("UnfreezeTile"));

            // The server offers upgrades to active members only.
            Assert.DoesNotContain("UpgradeToPremiumTile", you);
            Assert.Equal(you.OrderBy(name => home.TilesYou.First(t => t.View.Name == name).Order), you);
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task Job7_a_member_answers_the_onboarding_survey_and_the_server_and_the_profile_hold_the_answers()
        {
            await using var steps = await HomeAppSteps.SignInAsync();
            var survey = (BlankSurveyPageViewModel)(await HomeAppSteps.WaitForPageAsync<BlankSurveyPage>()).Page.BindingContext;
            await HomeAppSteps.UntilAsync(() => survey.Answers, answers => answers != null);
            await HomeAppSteps.TapAsync(() =>
            {
                survey.Answers[0][1].IsSelected = true; // Build muscle
                survey.Answers[1][0].IsSelected = true; // Regularly
                survey.Answers[2][0].IsSelected = true; // Very confident
                survey.ItemSelectedCommand.Execute("3");
                survey.UpdateCommand.Execute(null);
            });
            await HomeAppSteps.WaitForPageAsync<HomeTabPage>();

            var answers = await HomeAppSteps.UntilAsync(() => steps.State.Members.First(m => m.Email == Alex).Questionnaire, q => q != null);
            Assert.Equal(new[] { 2, 1, 1 }, new[] { 3, 1, 2 }.Select(q => (int)answers["answers"].First(a => (int)a["questionId"] == q)["selectedOption"]));
            Assert.NotEmpty(steps.State.Members.First(m => m.Email == Alex).MemberPlans);

            var account = await HomeAppSteps.OpenAccountTabAsync();
            await HomeAppSteps.TapAccountMenuItemAsync(account, "Your profile");
            // The goal shows as the server's training plan type for the answer (goal 2 is plan type "5").
            var goal = steps.State.Training["resourceMetadata"]["trainingPlanTypes"].First(t => (string)t["id"] == "5")["name"].ToString();
            var profile = await HomeAppSteps.WaitForPageAsync<ProfilePage>(p => p.Texts.Contains(goal));
            Assert.Contains("Regularly", profile.Texts);
            Assert.Contains("Very confident", profile.Texts);
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task Job8_app_preferences_open_from_the_account_menu_and_show_the_app_version()
        {
            await using var steps = await HomeAppSteps.SignInAsync();
            await HomeAppSteps.SkipSurveyToHomeAsync();
            var account = await HomeAppSteps.OpenAccountTabAsync();
            await HomeAppSteps.TapAccountMenuItemAsync(account, "App preferences");
            var page = await HomeAppSteps.WaitForPageAsync<AppPreferencesPage>(p => ((AppPreferencesPageViewModel)p.Page.BindingContext).Settings != null);
            var items = ((AppPreferencesPageViewModel)page.Page.BindingContext).Settings.SelectMany(g => g).ToList();

            Assert.Contains(items.OfType<QuaveRa.App.Member.Shared.Models.ListItems.TextListItem>(), i => i.Title == "App version" && !string.IsNullOrEmpty(i.Description));
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task Job10_the_qr_button_opens_the_gym_entry_page_with_the_servers_temporary_code()
        {
            await using var steps = await HomeAppSteps.SignInAsync();
            var home = await HomeAppSteps.SkipSurveyToHomeAsync();
            await HomeAppSteps.UntilAsync(() => home.IsQrCodeFabVisible, visible => visible);
            await HomeAppSteps.TapAsync(() => home.QrCodeFabTappedCommand.Execute(null));
            var page = await HomeAppSteps.WaitForPageAsync<GymEntryQrCodePage>();
            var entry = (GymEntryQrCodePageViewModel)page.Page.BindingContext;

            var code = await HomeAppSteps.UntilAsync(() => entry.QrCodeAvailable ? entry.QrCodeValue : null, value => value != null);
            Assert.Equal(steps.State.Members.First(m => m.Email == Alex).QrCode, code);
            Assert.False(entry.QrCodeIsFallback);
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task Job11_your_gym_shows_the_home_gym_and_how_busy_it_is()
        {
            await using var steps = await HomeAppSteps.SignInAsync();
            var home = await HomeAppSteps.SkipSurveyToHomeAsync();
            await HomeAppSteps.TapAsync(() => home.SelectTabCommand.Execute(HomeTabIdProvider.YourGym));
            var gymName = steps.State.GymById(steps.State.MemberByEmail(Alex).HomeGymId).Name;
            var gym = await HomeAppSteps.WaitForPageAsync<HomeTabPage>(p => p.Texts.Contains("How busy is the gym?") && p.Texts.Contains(gymName));

            Assert.Contains("Opening hours", gym.Texts);
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task Job12_the_inbox_opens_from_the_dashboard_and_the_servers_global_message_is_on_the_feed()
        {
            await using var steps = await HomeAppSteps.SignInAsync();
            var home = await HomeAppSteps.SkipSurveyToHomeAsync();
            await HomeAppSteps.WaitForPageAsync<HomeTabPage>(p => p.Texts.Contains("Gyms are open as usual over the bank holiday weekend."));
            await HomeAppSteps.TapAsync(() => home.InboxTappedCommand.Execute(null));
            await HomeAppSteps.WaitForPageAsync<InboxPage>();
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task Job32_live_chat_opens_the_servers_live_chat_page()
        {
            await using var steps = await HomeAppSteps.SignInAsync();
            await HomeAppSteps.SkipSurveyToHomeAsync();
            var account = await HomeAppSteps.OpenAccountTabAsync();
            await HomeAppSteps.TapAccountMenuItemAsync(account, "Live chat");
            var browser = await HomeAppSteps.WaitForPageAsync<BrowserPage>();

            var url = await HomeAppSteps.UntilAsync(() => ((BrowserPageViewModel)browser.Page.BindingContext).InitialUrl, u => u != null);
            Assert.Contains(steps.State.Seed.LiveChat["url"].ToString(), Uri.UnescapeDataString(url));
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task Job33_member_benefits_open_the_web_page_the_server_serves()
        {
            await using var steps = await HomeAppSteps.SignInAsync();
            await HomeAppSteps.SkipSurveyToHomeAsync();
            var account = await HomeAppSteps.OpenAccountTabAsync();
            await HomeAppSteps.TapAccountMenuItemAsync(account, "Member benefits");
            var browser = await HomeAppSteps.WaitForPageAsync<BrowserPage>();

            var url = await HomeAppSteps.UntilAsync(() => ((BrowserPageViewModel)browser.Page.BindingContext).InitialUrl, u => u != null);
            Assert.Contains("https://www.fitness-operator.example/en-gb/member-benefits", Uri.UnescapeDataString(url), StringComparison.OrdinalIgnoreCase);
            Assert.Empty(steps.App.UnhandledExceptions);
        }
    }
}
