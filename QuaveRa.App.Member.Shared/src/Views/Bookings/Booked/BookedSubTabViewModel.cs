/*
 * Loads the member's booked activities from the bookings service and exposes them to a bound view,
 * along with refresh and selection commands. Navigating to the view posts a viewed event and
 * starts a background load that keeps the service cache, while the refresh command flushes that
 * cache and sets IsRefreshing around the call. Both paths go through GetBookingsData, which
 * attaches accessibility text to every activity before publishing the result through Bookings.
 * Selecting an activity navigates to the activity details page with that activity as a parameter.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.Accessibility;
using QuaveRa.App.Member.Shared.Services.Bookings;
using QuaveRa.App.Member.Shared.WellKnown;
using QuaveRa.Api.Contracts.V2;
using Prism.Navigation;
using Xamarin.Forms.Internals;
using QuaveRa.App.Member.Shared.Services.Tracking.UserEvents;
using QuaveRa.App.Common.Contracts.DataTransfer;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Booked
{
    public class BookedSubTabViewModel : SubTabViewModel
    {
        private readonly IBookingsService _bookingsService;
        private readonly IAccessibilityInfoProvider _accessibilityInfoProvider;

        private MemberBookings _bookings;
        private bool _isRefreshing;
        private ICommand _refreshBookingsCommand;
        private ICommand _selectBookingCommand;

        public MemberBookings Bookings
        {
            get => _bookings;
            set
            {
                // Skips the assignment and the change notification when an equal value is set
                // again, so bound views are not refreshed for nothing.
                if (Equals(_bookings, value)) return;
                _bookings = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Read once from the feature switch in the constructor, so a later change to the switch
        /// does not reach an existing instance.
        /// </summary>
        public bool IsBookingSlotsEnabled { get; }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set
            {
                if (_isRefreshing == value) return;
                _isRefreshing = value;
                OnPropertyChanged();
            }
        }

        public ICommand RefreshBookingsCommand
        {
            get => _refreshBookingsCommand;
            set
            {
                if (Equals(_refreshBookingsCommand, value)) return;
                _refreshBookingsCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand SelectBookingCommand
        {
            get => _selectBookingCommand;
            set
            {
                if (Equals(_selectBookingCommand, value)) return;
                _selectBookingCommand = value;
                OnPropertyChanged();
            }
        }

        public BookedSubTabViewModel(IViewModelBaseServices baseViewModelServices, IBookingsService bookingsService, IAccessibilityInfoProvider accessibilityInfoProvider)
            : base(baseViewModelServices)
        {
            _bookingsService = bookingsService;
            _accessibilityInfoProvider = accessibilityInfoProvider;

            RefreshBookingsCommand = HandledByPrismAsync(HandleRefreshBookingsData);
            // The second argument is a condition on the selected activity that is false for
            // cancelled ones.
            SelectBookingCommand = this.HandledByPrismAsync<MemberScheduledActivity>(HandleSelectBooking, c => !c.IsCancelled);

            IsBookingSlotsEnabled = FeatureSwitchProvider.Bookings.GymSlots.ShowNoBookingsDescription;
        }

        public override Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            UserEventService.PostEvent(WellKnownUserEvents.AppBookingsBookedViewed, (UserEventProperties)null);

            // The load is not awaited, so navigation completes at once, and passing false keeps
            // any cached bookings.
            FireAndForgetStatusHelper.Run(ExecuteAsNewTaskAsync(async () =>
                                          {
                                              await GetBookingsData(false);
                                          }));

            return Task.CompletedTask;
        }

        private Task HandleRefreshBookingsData()
        {
            return ExecuteAsNewTaskAsync(async () =>
                                         {
                                             IsRefreshing = true;

                                             // The finally block clears IsRefreshing even when
                                             // loading throws, so the refresh indicator cannot
                                             // stay on after a failure.
                                             try
                                             {
                                                 await GetBookingsData(true);
                                             }
                                             finally
                                             {
                                                 IsRefreshing = false;
                                             }
                                         });
        }

        private async Task GetBookingsData(bool flushBookingsCache)
        {
            var bookings = await _bookingsService.GetBookings(flushBookingsCache);
            
            // Accessibility text is filled in before Bookings is assigned, so the change
            // notification publishes items that are already complete.
            bookings.AllBookings.ForEach(BuildActivityAccessibilityText);

            Bookings = bookings;
        }

        private void BuildActivityAccessibilityText(MemberScheduledActivity item)
        {
            // Booked and waitlisted activities get their own descriptions, and any other status
            // falls back to the general activity description.
            switch (item.Availability.BookingStatus)
            {
                case BookingStatus.Booked:
                    item.Accessibility = _accessibilityInfoProvider.GetBookedActivityInfo(item);
                    break;
                case BookingStatus.Waitlisted:
                    item.Accessibility = _accessibilityInfoProvider.GetWaitingListActivityInfo(item);
                    break;
                default:
                    item.Accessibility = _accessibilityInfoProvider.GetActivityInfo(item);
                    break;
            }
        }

        private async Task HandleSelectBooking(MemberScheduledActivity selectedBooking)
        {
            // The activity is passed on together with a flag marking it as stale, and the details
            // page reads both under these two keys.
            var navigationParameters = new NavigationParameters
                                       {
                                           {"SelectedActivity", selectedBooking},
                                           {"SelectedActivityIsStale", true}
                                       };

            await OnNavigateRequest("ActivityDetailsPage", navigationParameters);
        }
    }
}
