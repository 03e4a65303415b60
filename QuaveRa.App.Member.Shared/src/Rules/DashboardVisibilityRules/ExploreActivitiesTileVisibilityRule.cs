/*
 * Decides whether the ExploreActivitiesTile appears on the dashboard. The tile is shown only to
 * members who have answered the onboarding survey and who have no booked activity other than
 * recipes. It reads onboarding details first and then the cached member bookings.
 */
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Onboarding;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.ExploreActivities;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    public class ExploreActivitiesTileVisibilityRule : BaseTileVisibilityRule
    {
        /// <summary>
        /// Bookings come through the cached client, so the check may reflect previously fetched
        /// data rather than a fresh request.
        /// </summary>
        private readonly ICachedBookingClient _cachedBookingClient;
        private readonly IOnboardingService _onboardingService;

        public ExploreActivitiesTileVisibilityRule(
            IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider,
            ICachedBookingClient cachedBookingClient,
            IOnboardingService onboardingService)
        {
            _cachedBookingClient = cachedBookingClient;
            _onboardingService = onboardingService;

            FeatureSwitchesVisibility = featureSwitchProvider.Onboarding.ShowExploreClassesTile;
            Details = new TileDetails
            {
                View = typeof(ExploreActivitiesTile),
                Order = dashboardConfigProvider.Config.TileOrder.ExploreActivities,
                AutomationId = TileAutomationIdProvider.ExploreClassesTile,
            };
        }

        /// <summary>
        /// The survey check comes first, so members who have not answered it are hidden without
        /// fetching bookings at all.
        /// </summary>
        protected override async Task<bool> IsVisibleAsync(MemberDetails member)
        {
            var details = await _onboardingService.GetDetailsAsync();
            if(!details.HasAnsweredSurvey)
            {
                return false;
            }

            var bookingData = await _cachedBookingClient.GetMemberBookingsAsync();
            // Recipe bookings do not count. For example, bookings of one recipe and one class give
            // true and hide the tile. Bookings of recipes only, or no bookings at all, give false
            // and show it.
            bool hasActiveBooking = bookingData.BookedActivities.Any(x => x.ScheduledActivity.Type != ActivityType.Recipe);

            return !hasActiveBooking;
        }
    }
}
