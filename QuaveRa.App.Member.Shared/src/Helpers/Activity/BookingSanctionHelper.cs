/*
 * Classifies a booked activity by how far away its start is: inside the configured sanction
 * window, inside a warning band two hours wider, or neither. It also reports how long remains
 * until the sanction window begins. Both public methods measure the gap with GetTimeDifference,
 * which compares wall-clock local times of the current moment, in the date provider's zone, and
 * the activity start.
 */
using NodaTime;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Shared.AppModels.Bookings;
using QuaveRa.App.Member.Shared.Enums.Bookings;
using QuaveRa.App.Member.Shared.Providers.Dates;

namespace QuaveRa.App.Member.Shared.Helpers.Activity
{
    public class BookingSanctionHelper : IBookingSanctionHelper
    {
        private readonly IDateProvider _dateProvider;

        public int SanctionWindowHours { get; }
        /// <summary>
        /// With a configured sanction window of 12 hours, the warning window is 14 hours.
        /// </summary>
        public int WarningWindowHours => SanctionWindowHours + 2;

        public BookingSanctionHelper(
            IAppConfiguration appConfig,
            IDateProvider dateProvider)
        {
            _dateProvider = dateProvider;
            SanctionWindowHours = appConfig.Booking.SanctionWindowHours;
        }

        /// <summary>
        /// Returns if activity start time is within
        /// the sanction window, within the warning window
        /// or if it's outside the warning window.
        /// </summary>
        public SanctionWindowStatus GetSanctionWindowStatus(MemberScheduledActivity activity)
        {
            var timeDifference = GetTimeDifference(activity.ScheduledActivity.StartDateTime);

            // Both bounds are inclusive. With 12 hours, a start 11h59m away is inside the sanction
            // window, 13h away is in the warning window and 14h01m away is None. A start already
            // past gives a negative gap and counts as inside.
            if (timeDifference.TotalMinutes <= SanctionWindowHours * 60)
            {
                return SanctionWindowStatus.InsideSanctionWindow;
            }
            if (timeDifference.TotalMinutes <= WarningWindowHours * 60)
            {
                return SanctionWindowStatus.InsideWarningWindow;
            }

            return SanctionWindowStatus.None;
        }

        /// <summary>
        /// The difference between the time now and the time that
        /// this activity will be past the sanction window.
        /// </summary>
        public NodaTime.Duration GetTimeTileSanctionWindowStarts(MemberScheduledActivity activity)
        {
            var timeDifference = GetTimeDifference(activity.ScheduledActivity.StartDateTime);

            // The result goes negative once the activity is inside the window; a start 20 hours
            // away with a 12 hour window gives 8 hours.
            var sanctionWindowStartDuration = Duration.FromHours(SanctionWindowHours);

            return timeDifference.Minus(sanctionWindowStartDuration);
        }

        private Duration GetTimeDifference(ZonedDateTime start)
        {
            var now = _dateProvider.GetCurrentDateTimeInstant().InZone(_dateProvider.GetCurrentDateTimeZone());

            // Local date-times are compared, so zone offsets are ignored and a daylight saving
            // shift between the two does not change the result. Only time units are used, so the
            // period has no days or months.
            var timeDifferenceIsoDuration = Period.Between(now.LocalDateTime, start.LocalDateTime, PeriodUnits.AllTimeUnits);

            // Because the period holds only fixed-length time units, the conversion to a Duration
            // is exact.
            var timeDifference = timeDifferenceIsoDuration.ToDuration();

            return timeDifference;
        }
    }
}
