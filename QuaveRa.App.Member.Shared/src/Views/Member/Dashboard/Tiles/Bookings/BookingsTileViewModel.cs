using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Views.Bookings.Tab;
using Prism.Navigation;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Bookings
{
    /// <summary>
    /// Dashboard tile that shows one member booking and opens the bookings tab on its booked view
    /// when tapped; the booking is fetched in the background and assigned on the UI thread.
    /// </summary>
    public class BookingsTileViewModel : TileViewModelBase
    {
        private readonly ICachedBookingClient _bookingClient;

        private MemberScheduledActivity _booking;
        public MemberScheduledActivity Booking
        {
            get => _booking;
            set
            {
                // Setting the same booking again raises no change notification, so bindings are
                // not refreshed for nothing.
                if (Equals(_booking, value)) return;
                _booking = value;
                OnPropertyChanged(nameof(Booking));
            }
        }

        public BookingsTileViewModel(IViewModelBaseServices baseViewModelServices,
                                     ICachedBookingClient bookingClient)
            : base(baseViewModelServices)
        {
            _bookingClient = bookingClient;
        }

        protected override Task OnLoadDataAsync()
        {
            // Loading is started without being awaited, so this returns at once and the tile fills
            // in later when Booking is set.
            FireAndForgetStatusHelper.Run(BuildBookingTileAsync());
            return Task.CompletedTask;
        }

        protected override Task OnRefreshDataAsync()
        {
            // A refresh repeats the full load.
            return OnLoadDataAsync();
        }

        internal override Task TileTappedAsync(object isAutoNavigate)
        {
            // The "Tab" parameter picks the booked tab; the isAutoNavigate argument is not used.
            return OnNavigateRequest(nameof(BookingsTabPage),
                                     new NavigationParameters { { "Tab", BookingsTabIdProvider.Booked } });
        }
        #region Private methods

        private Task BuildBookingTileAsync()
        {
            return ExecuteBackgroundWorkAsync(BuildBookings);
        }

        private async Task BuildBookings()
        {
            var bookingData = await _bookingClient.GetMemberBookingsAsync();

            var booking = bookingData.BookedActivities.FirstOrDefault();
            // When the first booking is a gym slot, it is replaced by the earliest-starting booked
            // activity whose id it lists. For example, with listed ids 5 and 9, where 9 starts at
            // 08:00 and 5 at 10:00, activity 9 is chosen. If none match, the gym slot stays, and
            // an empty list skips this step.
            if (booking?.IsGymSlot ?? false)
            {
                var firstActivity = bookingData.BookedActivities.Where(c => booking.BookedActivityIds.Contains(c.ScheduledActivity.Id))
                                               .OrderBy(c => c.ScheduledActivity.StartDateTime.LocalDateTime)
                                               .FirstOrDefault();
                booking = firstActivity ?? booking;
            }

            // Booking raises property change notifications, so it is set on the UI thread; with no
            // bookings it is set to null.
            await ExecuteOnUIThreadAsync(() =>
            {
                Booking = booking;
            });
        }
        #endregion
    }
}
