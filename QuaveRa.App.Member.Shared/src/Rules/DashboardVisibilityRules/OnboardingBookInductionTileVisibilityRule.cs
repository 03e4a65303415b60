/*
 * Offers the book-an-induction onboarding tile to new members who have neither booked nor attended
 * an induction. The visibility check starts three lookups together: existing-member status, the
 * member's bookings and the member's gym sessions. It waits for them through the fire-and-forget
 * status helper and then reads each result. Unlike the welcome and discover-activities tiles, this
 * tile's order stays at the value set at construction.
 */
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Helpers.FireAndForget;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Onboarding;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Onboarding;
using QuaveRa.App.Common.Contracts.Helpers;
using MemberDetails = QuaveRa.App.Member.Shared.AppModels.Member.MemberDetails;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    using Automation.Providers;
    using Extensions;

    public class OnboardingBookInductionTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly IOnboardingService _onboardingService;
        private readonly ICachedGymSessionsClient _gymSessionsClient;
        private readonly ICachedBookingClient _bookingClient;
        private readonly IFireAndForgetStatusHelper _fireAndForgetStatusHelper;

        public OnboardingBookInductionTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider,
            ICachedGymSessionsClient gymSessionsClient,
            ICachedBookingClient bookingClient,
            IFireAndForgetStatusHelper fireAndForgetStatusHelper,
            IOnboardingService onboardingService)
        {
            _onboardingService = onboardingService;
            _gymSessionsClient = gymSessionsClient;
            _bookingClient = bookingClient;
            _fireAndForgetStatusHelper = fireAndForgetStatusHelper;
            FeatureSwitchesVisibility = featureSwitchProvider.Onboarding.ShowBookInductionTile;

            Details = new TileDetails
            {
                View = typeof(OnboardingBookInductionTile),
                Order = dashboardConfigProvider.Config.TileOrder.OnboardingBookInductionTile,
                AutomationId = TileAutomationIdProvider.OnboardingBookInductionTile,
            };
        }

        protected override async Task<bool> IsVisibleAsync(MemberDetails member)
        {
            // All three tasks start before anything is awaited, so the service and client calls
            // can run side by side instead of one after another.
            var isExistingMemberTask = _onboardingService.IsExistingMember();
            var bookingsTask = _bookingClient.GetMemberBookingsAsync();
            var gymSessionsTask = _gymSessionsClient.GetMemberGymSessionsAsync(null, null);
            await _fireAndForgetStatusHelper.WhenAll(isExistingMemberTask, bookingsTask, gymSessionsTask);

            // The Result reads depend on the helper's WhenAll having awaited all three tasks
            // first. If this line is moved above that call, these reads would block on unfinished
            // work.
            var isNewMember = !isExistingMemberTask.Result;
            // Any booked activity whose scheduled type is Induction counts, whatever else is true
            // of that booking.
            var hasInductionBooked = bookingsTask.Result.BookedActivities
                .Any(x => x.ScheduledActivity.Type == ActivityType.Induction);

            // An induction session counts only if it is marked Attended, so an induction session
            // with any other attended status does not hide the tile.
            var hasAttendedInduction = gymSessionsTask.Result.Activities
                .Any(x => x.Type == ActivityType.Induction
                       && x.AttendedStatus == ActivityAttendedStatus.Attended);

            // All three conditions must hold. For example, a new member with a booked induction
            // gets false, and a new member with no booking and only an unattended induction
            // session gets true.
            if (isNewMember
             && !hasAttendedInduction
             && !hasInductionBooked)
            {
                return true;
            }

            return false;
        }
    }
}
