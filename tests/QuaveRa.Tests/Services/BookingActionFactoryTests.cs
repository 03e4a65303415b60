/*
 * Checks which action ScheduledActivityActionFactory.GetAction picks for a booking action and
 * status. Each test builds a fresh factory from hand-made actions, with upgrade and connectivity
 * answers supplied by Fake stubs. The factory gets the action list in the app's registration
 * order, plus a separate offline action.
 */
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.Actions.Activity;
using QuaveRa.App.Member.Shared.Factories;
using QuaveRa.App.Member.Shared.Models.Member;
using QuaveRa.App.Member.Shared.Providers.Urls;
using QuaveRa.App.Member.Shared.Services.Membership;
using Xunit;
using IConnectionService = QuaveRa.Api.Contracts.Interfaces.IConnectionService;

namespace QuaveRa.Tests.Services
{
    public class BookingActionFactoryTests
    {
        /// <summary>
        /// Both upgrade members answer from the same flag, so they never disagree about whether an
        /// upgrade is on offer.
        /// </summary>
        private static ScheduledActivityActionFactory Factory(bool online, bool premiumUpgradeAvailable)
        {
            // Handler names are the interface member names that Fake routes by. The option's Url
            // is the value the first test expects as the navigation page.
            var upgrades = Fake<IShowUpgradeService>.With(
                ("GetPremiumUpgradeOption", _ => Task.FromResult(new UpgradeOptionModel { IsUpgradeAvailable = premiumUpgradeAvailable, Url = "https://example/upgrade" })),
                ("IsPremiumUpgradeAvailableAsync", _ => Task.FromResult(premiumUpgradeAvailable)));

            // In the order the app registers them.
            var actions = new IScheduledActivityAction[]
            {
                new JoinAction(Fake<IUrlProvider>.With()),
                new UpgradeAction(upgrades),
                new UpgradeUnavailableAction(upgrades),
                new UnavailableAction(),
                new ManageYourBookingsAction(),
                new FindAvailableGymSlotsAction()
            };

            // InternetAccessAvailable is a property; Fake strips "get_" from its getter, so this
            // key answers it.
            var offline = new OfflineAction(Fake<IConnectionService>.With(("InternetAccessAvailable", _ => online)));
            return new ScheduledActivityActionFactory(actions, offline);
        }

        [Fact]
        public async Task A_member_offered_an_upgrade_gets_the_upgrade_action_with_its_page()
        {
            // UpgradeMembership with UpgradeToBook and an upgrade on offer must yield
            // UpgradeAction, whose page comes from the stubbed option's Url.
            var action = await Factory(online: true, premiumUpgradeAvailable: true).GetAction(BookingAction.UpgradeMembership, BookingStatus.UpgradeToBook);

            Assert.IsType<UpgradeAction>(action);
            Assert.Equal("https://example/upgrade", action.NavigationOptions.Page);
        }

        [Fact]
        public async Task Without_an_upgrade_on_offer_the_upgrade_unavailable_action_is_chosen()
        {
            // With the same booking but no upgrade on offer, the choice moves to
            // UpgradeUnavailableAction.
            var action = await Factory(online: true, premiumUpgradeAvailable: false).GetAction(BookingAction.UpgradeMembership, BookingStatus.UpgradeToBook);

            Assert.IsType<UpgradeUnavailableAction>(action);
        }

        [Fact]
        public async Task Offline_the_offline_action_wins_whatever_the_booking_offers()
        {
            // Even with an upgrade available and a joinable booking, no connection yields the
            // offline action, and its button is disabled.
            var action = await Factory(online: false, premiumUpgradeAvailable: true).GetAction(BookingAction.Join, BookingStatus.Available);

            Assert.IsType<OfflineAction>(action);
            Assert.False(action.IsButtonEnabled);
        }

        [Theory]
        [InlineData(BookingStatus.GymSlotOption, typeof(FindAvailableGymSlotsAction))]
        [InlineData(BookingStatus.Available, typeof(UnavailableAction))]
        public async Task Finding_gym_slots_needs_the_gym_slot_status_else_the_unavailable_action_is_the_fallback(BookingStatus status, System.Type expected)
        {
            // With FindAvailableGymSlots, GymSlotOption selects the gym-slot action, while
            // Available falls back to UnavailableAction.
            var action = await Factory(online: true, premiumUpgradeAvailable: true).GetAction(BookingAction.FindAvailableGymSlots, status);

            Assert.IsType(expected, action);
        }
    }
}
