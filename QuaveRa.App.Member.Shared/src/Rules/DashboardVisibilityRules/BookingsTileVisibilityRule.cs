/*
 * Shows the bookings tile to non-guest members who have at least one booked activity. Once the
 * base rule's switch and status checks have passed, it fetches the bookings from the cached
 * booking client.
 */
using System.Linq;
using QuaveRa.App.Member.Automation.Providers;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Providers.DashboardTiles;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Bookings;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Contracts.Dashboard;

namespace QuaveRa.App.Member.Shared.Rules.DashboardVisibilityRules
{
    public class BookingsTileVisibilityRule : BaseTileVisibilityRule
    {
        private readonly ICachedBookingClient _bookingClient;

        public BookingsTileVisibilityRule(IFeatureSwitchProvider featureSwitchProvider,
            IDashboardConfigProvider dashboardConfigProvider, ICachedBookingClient bookingClient)
        {
            _bookingClient = bookingClient;
            
            FeatureSwitchesVisibility = featureSwitchProvider.Bookings.Booked.ShowTile;

            // Guests are stopped in the base Run before the booking client is ever called.
            ExcludeStatus = GuestOnly;

            Details = new TileDetails
            {
                View = typeof(BookingsTile),
                Order = dashboardConfigProvider.Config.TileOrder.Bookings,
                AutomationId = TileAutomationIdProvider.NoBookings
            };
        }

        protected override async Task<bool> IsVisibleAsync(MemberDetails member)
        {
            // The tile is visible only if BookedActivities has any entries; an empty list hides
            // it. The member argument is not used for the lookup.
            MemberBookings bookingData = await _bookingClient.GetMemberBookingsAsync();
            var isVisible = bookingData.BookedActivities.Any();

            return isVisible;
        }
    }
}
