/*
 * Drives the Home area end to end. Each test but one starts the app on the host against the
 * in-process server and signs in through AppSteps, then works the view models by command and by
 * taps found in the visual tree. UntilAsync and WaitForPageAsync poll until async loading settles,
 * and results are compared with the server's state in steps.State. Each of those tests ends by
 * checking that the app recorded no unhandled exceptions. The push opt-in test instead runs
 * PushNotificationPopupRequestRule alone, with fakes and settings kept as JSON. The Collection
 * attribute puts every test in one xUnit collection, so they run one after another.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NodaTime;
using NodaTime.Serialization.JsonNet;
using Prism.AppModel;
using Prism.Services;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Common.Configs.DataModels.PushNotificationOptInPrompt;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Factories.Popups;
using QuaveRa.App.Member.Shared.Models.Navigation;
using QuaveRa.App.Member.Shared.Models.Messaging;
using QuaveRa.App.Member.Shared.Providers.AppWideSettings;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Providers.MemberSettings;
using QuaveRa.App.Member.Shared.Services.PushNotifications;
using QuaveRa.App.Member.Shared.Views.Member.Account.Inbox;
using QuaveRa.App.Member.Shared.Views.Member.Account.Profile;
using QuaveRa.App.Member.Shared.Views.Member.AppPreferences;
using QuaveRa.App.Member.Shared.Views.Member.Account.GymList;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.AppNotifications;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymInfo;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymSelector;
using QuaveRa.App.Member.Shared.Views.Member.GymEntry;
using QuaveRa.App.Member.Shared.Views.Navigation.Browser;
using QuaveRa.App.Member.Shared.Views.Onboarding.BlankSurvey;
using QuaveRa.Host.Platform;
using QuaveRa.Tests.Services;
using QuaveRa.Tests.Start;
using Xunit;

namespace QuaveRa.Tests.Jobs
{
    /// <summary>The Home area's jobs, driven from the program's start: Alex signs in on the login page against the in-process ApiServer.</summary>
    [Collection(AppOnHostCollection.Name)]
    public class HomeJobsTests
    {
        /// <summary>
        /// Email of the member whose server state the no-argument starts are checked against.
        /// </summary>
        private const string Alex = "alex.morgan@example.com";

        [Fact]
        public async Task the_dashboard_shows_the_tiles_the_rules_allow_for_the_member_in_the_configured_order()
        {
            // await using disposes the started app at the end of the test.
            await using var steps = await AppSteps.StartSignedInAsync();
            var home = await AppSteps.SkipSurveyToHomeAsync();
            // Tiles load asynchronously, so each list is polled until its last content-card tiles
            // appear before the full order is compared.
            var you = await AppSteps.UntilAsync(() => home.TilesYou.Select(t => t.View.Name).ToList(), tiles => tiles.Contains("MemberBenefitsTile") && tiles.Contains("BrazeMemberTile"));
            var gym = await AppSteps.UntilAsync(() => home.TilesYourGym.Select(t => t.View.Name).ToList(), tiles => tiles.Contains("FeedbackTile") && tiles.Contains("BrazeGymTile"));

            // Alex: active, premium, home gym London Victoria, a booking tomorrow, visits this month, a buddy already (so no invite tile);
            // the seeded content cards name the Braze notification, member (Alex's own) and gym tiles.
            Assert.Equal(new[] { "BrazeNotificationTile", "AppUpgradeNotificationTile", "GlobalNotificationTile", "AchievementBadgeTile", "TrainingTile", "DigitalClassesTile",
                                 "IndividualWorkoutsTile", "BookingsTile", "GymActivityTile", "BrazeMemberTile", "MemberBenefitsTile" }, you);
            Assert.Equal(new[] { "GymSelectorTile", "GymInfoTile", "GymBusynessTile", "BrazeGymTile", "EquipmentGuidesTile", "PersonalTrainerTile",
                                 "PersonalTrainingTile", "PinRevealTile", "FeedbackTile" }, gym);
            // The referral card's description is read from the seed, so the wait follows the
            // seeded text.
            var referral = steps.State.Seed.ContentCards.Single(c => c.Id == "card-notification-referral").Description;
            var texts = (await AppSteps.WaitForPageAsync<HomeTabPage>(p => p.Texts.Contains("Member benefits") && p.Texts.Contains(referral))).Texts.ToList();
            // The global message must appear earlier in the page's text order than the Member
            // benefits tile.
            Assert.True(texts.IndexOf(steps.State.Seed.GlobalMessage["message"].ToString()) < texts.IndexOf("Member benefits"));
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task a_frozen_member_is_offered_to_unfreeze_and_no_upgrade_the_server_does_not_offer()
        {
            // Signs in as the second seeded member instead of the default one.
            await using var steps = await AppSteps.StartSignedInAsync("jamie.patel@example.com", "87654321");
            var home = await AppSteps.SkipSurveyToHomeAsync();
            var you = await AppSteps.UntilAsync(() => home.TilesYou.Select(t => t.View.Name).ToList(), tiles => tiles.Contains("UnfreezeTile"));

            // The server offers upgrades to active members only.
            Assert.DoesNotContain("UpgradeToPremiumTile", you);
            // The list must equal itself sorted by each tile's Order, which means the tiles are
            // shown in configured order.
            Assert.Equal(you.OrderBy(name => home.TilesYou.First(t => t.View.Name == name).Order), you);
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task a_member_answers_the_onboarding_survey_and_the_server_and_the_profile_hold_the_answers()
        {
            await using var steps = await AppSteps.StartSignedInAsync();
            // The page exposes its view model only through BindingContext, so it is cast here.
            var survey = (BlankSurveyPageViewModel)(await AppSteps.WaitForPageAsync<BlankSurveyPage>()).Page.BindingContext;
            // Answers loads asynchronously and is null until then, so the indexing below waits for
            // it.
            await AppSteps.UntilAsync(() => survey.Answers, answers => answers != null);
            await AppSteps.TapAsync(() =>
            {
                survey.Answers[0][1].IsSelected = true; // Build muscle
                survey.Answers[1][0].IsSelected = true; // Regularly
                survey.Answers[2][0].IsSelected = true; // Very confident
                // The selection and the update run inside one TapAsync, so the survey is submitted
                // after all three ticks are set.
                survey.ItemSelectedCommand.Execute("3");
                survey.UpdateCommand.Execute(null);
            });
            await AppSteps.WaitForPageAsync<HomeTabPage>();

            // The questionnaire reaches the server asynchronously, so the member's record is
            // polled until it is stored.
            var answers = await AppSteps.UntilAsync(() => steps.State.Members.First(m => m.Email == Alex).Questionnaire, q => q != null);
            // Selected options are 1-based. Answers[0][1] is the only second-choice pick and shows
            // up as option 2 on question 3. The two first-choice picks show up as option 1 on
            // questions 1 and 2.
            Assert.Equal(new[] { 2, 1, 1 }, new[] { 3, 1, 2 }.Select(q => (int)answers["answers"].First(a => (int)a["questionId"] == q)["selectedOption"]));
            // Submitting the survey should also have created member plans on the server.
            Assert.NotEmpty(steps.State.Members.First(m => m.Email == Alex).MemberPlans);

            var account = await AppSteps.OpenAccountTabAsync();
            await AppSteps.TapAccountMenuItemAsync(account, "Your profile");
            // The goal shows as the server's training plan type for the answer (goal 2 is plan type "5").
            var goal = steps.State.Training["resourceMetadata"]["trainingPlanTypes"].First(t => (string)t["id"] == "5")["name"].ToString();
            // The page is awaited until the goal's name appears, because the profile fills in
            // after loading.
            var profile = await AppSteps.WaitForPageAsync<ProfilePage>(p => p.Texts.Contains(goal));
            Assert.Contains("Regularly", profile.Texts);
            Assert.Contains("Very confident", profile.Texts);
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task app_preferences_open_from_the_account_menu_and_show_the_app_version()
        {
            await using var steps = await AppSteps.StartSignedInAsync();
            await AppSteps.SkipSurveyToHomeAsync();
            var account = await AppSteps.OpenAccountTabAsync();
            await AppSteps.TapAccountMenuItemAsync(account, "App preferences");
            // Settings is null until loaded, and the cast below reads it.
            var page = await AppSteps.WaitForPageAsync<AppPreferencesPage>(p => ((AppPreferencesPageViewModel)p.Page.BindingContext).Settings != null);
            var items = ((AppPreferencesPageViewModel)page.Page.BindingContext).Settings.SelectMany(g => g).ToList();

            // Only the text items are searched. The version item must have a non-empty
            // description.
            Assert.Contains(items.OfType<QuaveRa.App.Member.Shared.Models.ListItems.TextListItem>(), i => i.Title == "App version" && !string.IsNullOrEmpty(i.Description));
            // On Android the start asks for the push permission itself (the opt-in popup is the iOS path).
            await AppSteps.AskedAsync("Push permission requested");
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task a_device_that_denied_push_is_prompted_again_on_the_session_that_reaches_the_configured_sessions_and_days()
        {
            // An iPhone (the opt-in popup's platform) whose user denied push: two sessions logged on the two days before;
            // today's is the third, so 3 sessions on 3 days meet the settings' 3 sessions and 2 days.
            var now = new DateTime(2026, 12, 13, 12, 0, 0);
            // NodaTime JSON settings let the LocalDateTime session entries round-trip.
            var noda = new JsonSerializerSettings().ConfigureForNodaTime(DateTimeZoneProviders.Tzdb);
            var stored = JsonConvert.SerializeObject(new MemberSettings { LoggedAppSessionsWithDeniedPushNotificationPreference = { LocalDateTime.FromDateTime(now.AddDays(-2)), LocalDateTime.FromDateTime(now.AddDays(-1)) } }, noda);
            // Each read deserialises a fresh copy, so only changes made through
            // UpdateSettingsAsync persist in stored.
            MemberSettings Read() => JsonConvert.DeserializeObject<MemberSettings>(stored, noda);
            var rule = new PushNotificationPopupRequestRule(
                Fake<ICommonFeatureSwitchService>.With(("EnablePushNotifications", _ => true)),
                Fake<IDeviceService>.With(("RuntimePlatform", _ => RuntimePlatform.iOS)),
                Fake<IGlobalSettingsProvider>.With(),
                Fake<IMemberSettingsProvider>.With(("GetSettingsAsync", _ => Task.FromResult(Read())), ("UpdateSettingsAsync", a =>
                {
                    // Like a store would, the update fake applies the caller's action to a fresh
                    // copy, saves it, and returns a re-read copy.
                    var settings = Read();
                    ((Action<MemberSettings>)a[0])(settings);
                    stored = JsonConvert.SerializeObject(settings, noda);
                    return Task.FromResult(Read());
                })),
                Fake<IDateProvider>.With(("GetCurrentBusinessDateTime", _ => now)),
                Fake<IPushNotificationRegistrationService>.With(("CanReceivePushNotificationsAsync", _ => Task.FromResult(new CanReceivePushNotificationsResult { State = PushNotificationEnabledState.Denied }))),
                Fake<IAppConfiguration>.With(("PushNotificationOptInPrompt", _ => new PushNotificationOptInPromptConfig { AppSessionBufferMinutes = 30, MinimumDistinctDays = 2, MinimumSessionCount = 3 })));

            // The as cast gives null for any other request type. The ?. below then turns that into
            // an assertion failure instead of a throw.
            var request = await rule.Run() as NavigationPopupRequest;

            Assert.Equal("PushNotificationOptInPage", request?.PageName);
            // Exactly one denied-preference prompt must have been recorded in the stored settings.
            Assert.Single(Read().PushNotificationDeniedPreferencePrompts);
        }

        [Fact]
        public async Task the_qr_button_opens_the_gym_entry_page_with_the_servers_temporary_code()
        {
            await using var steps = await AppSteps.StartSignedInAsync();
            var home = await AppSteps.SkipSurveyToHomeAsync();
            // The QR button becomes visible only after loading, so tapping earlier would do
            // nothing.
            await AppSteps.UntilAsync(() => home.IsQrCodeFabVisible, visible => visible);
            await AppSteps.TapAsync(() => home.QrCodeFabTappedCommand.Execute(null));
            var page = await AppSteps.WaitForPageAsync<GymEntryQrCodePage>();
            var entry = (GymEntryQrCodePageViewModel)page.Page.BindingContext;

            // The code is treated as absent until QrCodeAvailable is true, so the wait ends only
            // once a real value is shown.
            var code = await AppSteps.UntilAsync(() => entry.QrCodeAvailable ? entry.QrCodeValue : null, value => value != null);
            // The value shown must be the server's code for the member, not a fallback.
            Assert.Equal(steps.State.Members.First(m => m.Email == Alex).QrCode, code);
            Assert.False(entry.QrCodeIsFallback);
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task your_gym_shows_the_home_gym_and_how_busy_it_is_and_follows_the_gym_the_member_picks()
        {
            await using var steps = await AppSteps.StartSignedInAsync();
            var home = await AppSteps.SkipSurveyToHomeAsync();
            // The Your Gym tab is opened through the view model's command with its tab id.
            await AppSteps.TapAsync(() => home.SelectTabCommand.Execute(HomeTabIdProvider.YourGym));
            var homeGym = steps.State.GymById(steps.State.MemberByEmail(Alex).HomeGymId);
            var gymName = homeGym.Name;
            // The page is waited on until every expected text appears, including a busyness count
            // and the seeded capacity.
            var gym = await AppSteps.WaitForPageAsync<HomeTabPage>(p => p.Texts.Contains("How busy is the gym?") && p.Texts.Contains(gymName) && p.Texts.Contains("Opening hours")
                                                                        && p.Texts.Contains($"Capacity {homeGym.Capacity}") && p.Texts.Any(t => t.EndsWith("people in the gym", StringComparison.Ordinal)));
            Assert.DoesNotContain("No data", gym.Texts);

            // The gym switcher: search "manch", tick Manchester Piccadilly, save.
            var selector = await AppSteps.UntilAsync(() => AppSteps.Descendants(gym.Page).OfType<GymSelectorTile>().FirstOrDefault()?.BindingContext as GymSelectorTileViewModel, t => t?.SelectedGym != null);
            await AppSteps.TapAsync(() => selector.TileTappedCommand.Execute(null));
            var config = await AppSteps.WaitForPageAsync<GymInfoConfigPage>(p => ((GymInfoConfigPageViewModel)p.Page.BindingContext).SelectedGym != null);
            var vm = (GymInfoConfigPageViewModel)config.Page.BindingContext;
            // The search text is typed into the entry inside the search bar, as a user would.
            await AppSteps.TapAsync(() => AppSteps.Descendants(config.Page).OfType<PgSearchBar>().SelectMany(b => AppSteps.Descendants(b)).OfType<PgEntry>().First().Text = "manch");
            // The filter runs asynchronously, so the grouped results are polled until exactly one
            // gym is left.
            var found = await AppSteps.UntilAsync(() => vm.Gyms.SelectMany(g => g).ToList(), gyms => gyms.Count == 1);
            // The tick is found by reference equality between its CommandParameter and the found
            // gym.
            await AppSteps.TapAsync<PgSvgButton>(config.Page, tick => tick.CommandParameter == (object)found[0]);
            await AppSteps.TapAsync(() => vm.DoneCommand.Execute(null));

            // The tab must now show the picked gym and no longer the home gym's name.
            await AppSteps.WaitForPageAsync<HomeTabPage>(p => p.Texts.Contains("Manchester Piccadilly") && !p.Texts.Contains(gymName));
            Assert.Empty(steps.App.UnhandledExceptions);

            // On the next start the picked gym's notice shows (the home gym has none).
            await steps.RestartAsync();
            // After the restart, the Home page is looked up again from the new main page.
            var page = await AppSteps.UntilAsync(() => AppSteps.Descendants(HostPlatform.Screen.Application.MainPage).OfType<HomeTabPage>().SingleOrDefault(), p => p != null);
            await AppSteps.UntilAsync(() => ((HomeTabPageViewModel)page.BindingContext).TilesYourGym.Select(t => t.View.Name).ToList(), tiles => tiles.Contains("GymNotificationTile"));
        }

        [Fact]
        public async Task the_gym_list_finds_a_gym_by_name_and_opens_its_page()
        {
            await using var steps = await AppSteps.StartSignedInAsync();
            var home = await AppSteps.SkipSurveyToHomeAsync();
            await AppSteps.TapAsync(() => home.SelectTabCommand.Execute(HomeTabIdProvider.YourGym));
            var gym = await AppSteps.WaitForPageAsync<HomeTabPage>(p => p.Texts.Contains("Opening hours"));
            var info = await AppSteps.UntilAsync(() => AppSteps.Descendants(gym.Page).OfType<GymInfoTile>().FirstOrDefault(), t => t != null);
            await AppSteps.TapAsync(() => ((GymInfoTileViewModel)info.BindingContext).TileTappedCommand.Execute(null));
            var list = await AppSteps.WaitForPageAsync<MemberGymListPage>(p => ((MemberGymListPageViewModel)p.Page.BindingContext).Gyms != null);
            var vm = (MemberGymListPageViewModel)list.Page.BindingContext;
            // The search text is typed into the search bar's entry, and the filtered groups are
            // polled below.
            await AppSteps.TapAsync(() => AppSteps.Descendants(list.Page).OfType<PgSearchBar>().SelectMany(b => AppSteps.Descendants(b)).OfType<PgEntry>().First().Text = "dubai");
            var found = await AppSteps.UntilAsync(() => vm.Gyms.SelectMany(g => g).ToList(), gyms => gyms.Count == 1);
            await AppSteps.TapAsync(() => vm.NavigateToGymCommand.Execute(found[0]));

            var browser = await AppSteps.WaitForPageAsync<BrowserPage>();
            var url = await AppSteps.UntilAsync(() => ((BrowserPageViewModel)browser.Page.BindingContext).InitialUrl, u => u != null);
            // The address is unescaped first, so the gym path is matched whether or not it was
            // encoded.
            Assert.Contains("/gyms/details/3", Uri.UnescapeDataString(url));
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task the_inbox_lists_the_members_cards_with_the_unread_count_and_an_opened_card_is_read_on_the_next_refresh()
        {
            await using var steps = await AppSteps.StartSignedInAsync();
            var home = await AppSteps.SkipSurveyToHomeAsync();
            // Waiting for the seeded notice text makes sure the Home content has loaded before the
            // unread flag is checked.
            await AppSteps.WaitForPageAsync<HomeTabPage>(p => p.Texts.Contains("Gyms are open as usual over the bank holiday weekend."));
            await AppSteps.UntilAsync(() => home.HasUnreadInboxMessages, unread => unread);
            var account = await AppSteps.OpenAccountTabAsync();
            // The badge shows 2, matching the two unread cards among the three listed below.
            await AppSteps.UntilAsync(() => (account.Menus.SelectMany(m => m).Single(i => i.AutomationId == "Inbox") as BadgeNavigationMenuItem)?.BadgeText, count => count == "2");
            await AppSteps.TapAccountMenuItemAsync(account, "Inbox");
            var inbox = (InboxPageViewModel)(await AppSteps.WaitForPageAsync<InboxPage>()).Page.BindingContext;

            // The seeded inbox cards for every member and for Alex (PG-1001), newest first; Jamie's is not listed.
            var cards = await AppSteps.UntilAsync(() => inbox.Messages?.Cast<ContentCardModel>().ToList(), m => m?.Count > 0);
            // The order is newest first.
            Assert.Equal(new[] { "card-inbox-opening-hours", "card-inbox-pt-session", "card-inbox-welcome" }, cards.Select(c => c.Id));
            Assert.Equal(new[] { false, false, true }, cards.Select(c => c.IsRead));
            // Opening the first card shows it in the browser page, and closing that page returns
            // to the inbox.
            await AppSteps.TapAsync(() => inbox.MessageSelectedCommand.Execute(cards[0]));
            var browser = await AppSteps.WaitForPageAsync<BrowserPage>();
            await AppSteps.TapAsync(() => ((BrowserPageViewModel)browser.Page.BindingContext).CloseCommand.Execute(null));
            await AppSteps.WaitForPageAsync<InboxPage>();

            // Leaving the inbox marks its cards read; the server keeps it, and the next refresh brings the card read.
            await AppSteps.TapAsync(() => inbox.CloseCommand.Execute(null));
            // The server's ViewedBy list is polled until it holds the member id for the opened
            // card.
            await AppSteps.UntilAsync(() => steps.State.Seed.ContentCards.Single(c => c.Id == cards[0].Id).ViewedBy.Contains("PG-1001"), read => read);
            await AppSteps.TapAccountMenuItemAsync(account, "Inbox");
            inbox = (InboxPageViewModel)(await AppSteps.WaitForPageAsync<InboxPage>()).Page.BindingContext;
            await AppSteps.TapAsync(() => inbox.RefreshInboxCommand.Execute(null));
            // After the refresh, the first card is a new instance and is marked read.
            await AppSteps.UntilAsync(() => inbox.Messages.Cast<ContentCardModel>().First(), card => card.IsRead && card != cards[0]);
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task live_chat_opens_the_servers_live_chat_page()
        {
            await using var steps = await AppSteps.StartSignedInAsync();
            await AppSteps.SkipSurveyToHomeAsync();
            var account = await AppSteps.OpenAccountTabAsync();
            await AppSteps.TapAccountMenuItemAsync(account, "Live chat");
            var browser = await AppSteps.WaitForPageAsync<BrowserPage>();

            var url = await AppSteps.UntilAsync(() => ((BrowserPageViewModel)browser.Page.BindingContext).InitialUrl, u => u != null);
            // The seeded live-chat address must appear in the unescaped browser address.
            Assert.Contains(steps.State.Seed.LiveChat["url"].ToString(), Uri.UnescapeDataString(url));
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task whatsapp_opens_the_chat_on_the_web_when_the_app_is_not_installed()
        {
            await using var steps = await AppSteps.StartSignedInAsync();
            await AppSteps.SkipSurveyToHomeAsync();
            var account = await AppSteps.OpenAccountTabAsync();
            await AppSteps.TapAccountMenuItemAsync(account, "WhatsApp");
            // The chat menu item must be visible to be tapped.
            Assert.True(account.Menus.SelectMany(m => m).Single(i => i.AutomationId == "WhatsApp").IsVisible);

            // AskedAsync returns the recorded platform request. Here it is a browser open of the
            // chat service's web address, since the app counts as not installed.
            Assert.Equal("Browser: https://wa.me/", await AppSteps.AskedAsync("Browser: https://wa.me"));
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task the_dashboard_suggests_the_upgrade_the_server_offers_and_a_tap_opens_the_store()
        {
            await using var steps = await AppSteps.StartSignedInAsync();
            await AppSteps.SkipSurveyToHomeAsync();
            // The wait lasts until the upgrade text shows, so the tile exists before it is looked
            // up.
            var home = await AppSteps.WaitForPageAsync<HomeTabPage>(p => p.Texts.Contains("A new version of the app is available. Update now to get the latest features."));
            var tile = await AppSteps.UntilAsync(() => AppSteps.Descendants(home.Page).OfType<AppUpgradeNotificationTile>().FirstOrDefault(), t => t != null);
            await AppSteps.TapAsync(() => ((AppUpgradeNotificationTileViewModel)tile.BindingContext).TileTappedCommand.Execute(null));

            // Tapping the tile must ask the platform to open the store page in the browser.
            await AppSteps.AskedAsync("Browser: https://www.fitness-operator.example/en-gb/app?");
            Assert.Empty(steps.App.UnhandledExceptions);
        }

        [Fact]
        public async Task member_benefits_open_the_web_page_the_server_serves()
        {
            await using var steps = await AppSteps.StartSignedInAsync();
            await AppSteps.SkipSurveyToHomeAsync();
            var account = await AppSteps.OpenAccountTabAsync();
            await AppSteps.TapAccountMenuItemAsync(account, "Member benefits");
            var browser = await AppSteps.WaitForPageAsync<BrowserPage>();

            var url = await AppSteps.UntilAsync(() => ((BrowserPageViewModel)browser.Page.BindingContext).InitialUrl, u => u != null);
            // The comparison ignores case, so the casing of the served address does not matter.
            Assert.Contains("https://www.fitness-operator.example/en-gb/member-benefits", Uri.UnescapeDataString(url), StringComparison.OrdinalIgnoreCase);
            Assert.Empty(steps.App.UnhandledExceptions);
        }
    }
}
