/*
 * Range and ordering checks for NodaTime values, plus conversions between instants, UTC strings
 * and local date-times. Every range check is inclusive at both ends. The ZonedDateTime comparisons
 * look only at the local date-time or the time of day and ignore the zone, so values in different
 * zones are compared by their wall-clock readings.
 */
using NodaTime;
using NodaTime.Text;

namespace QuaveRa.App.Member.Shared.Extensions
{
    public static class NodaTimeExtensions
    {
        public static bool IsInsideRange(this ZonedDateTime dateTime, ZonedDateTime start, ZonedDateTime end)
        {
            return AfterOrAtTheSameTimeAs(dateTime, start) && BeforeOrAtTheSameTimeAs(dateTime, end);
        }

        /// <summary>
        /// Compares time of day only: with start 09:00 and end 17:00, 12:00 on any date is inside;
        /// when start is later than end, no time can satisfy both checks.
        /// </summary>
        public static bool IsInsideRange(this ZonedDateTime dateTime, LocalTime start, LocalTime end)
        {
            return AfterOrAtTheSameTimeAs(dateTime, start) && BeforeOrAtTheSameTimeAs(dateTime, end);
        }

        public static bool BeforeOrAtTheSameTimeAs(this ZonedDateTime dateTimeA, ZonedDateTime dateTimeB)
        {
            return dateTimeA.LocalDateTime <= dateTimeB.LocalDateTime;
        }

        public static bool AfterOrAtTheSameTimeAs(this ZonedDateTime dateTimeA, ZonedDateTime dateTimeB)
        {
            return dateTimeA.LocalDateTime >= dateTimeB.LocalDateTime;
        }

        public static bool BeforeOrAtTheSameTimeAs(this ZonedDateTime dateTime, LocalTime time)
        {
            return dateTime.TimeOfDay <= time;
        }

        public static bool AfterOrAtTheSameTimeAs(this ZonedDateTime dateTime, LocalTime time)
        {
            return dateTime.TimeOfDay >= time;
        }

        /// <summary>
        /// Goes through the instant, so unlike the comparisons here it does account for the zone.
        /// </summary>
        public static long ToUnixTimestampMilliseconds(this ZonedDateTime dateTime) => dateTime.ToInstant().ToUnixTimeMilliseconds();

        /// <summary>
        /// Only the date part is compared, so any time on the end date still counts as inside.
        /// </summary>
        public static bool IsInsideRange(this LocalDateTime dateTime, LocalDate start, LocalDate end)
        {
            return AfterOrAtTheSameTimeAs(dateTime, start) && BeforeOrAtSameTimeAs(dateTime, end);
        }

        public static bool IsInsideRange(this LocalDateTime dateTime, LocalDateTime start, LocalDateTime end)
        {
            return AfterOrAtTheSameTimeAs(dateTime, start) && BeforeOrAtSameTimeAs(dateTime, end);
        }

        public static bool AfterOrAtTheSameTimeAs(this LocalDateTime dateTime, LocalDate date)
        {
            return dateTime.Date >= date;
        }

        public static bool BeforeOrAtSameTimeAs(this LocalDateTime dateTime, LocalDate date)
        {
            return dateTime.Date <= date;
        }

        public static bool AfterOrAtTheSameTimeAs(this LocalDateTime dateTime, LocalDateTime date)
        {
            return dateTime >= date;
        }

        public static bool BeforeOrAtSameTimeAs(this LocalDateTime dateTime, LocalDateTime date)
        {
            return dateTime <= date;
        }

        /// <summary>
        /// Returns the first day of the same month, so every date in one month maps to the same
        /// value.
        /// </summary>
        public static LocalDate MonthAndYearOfDate(this LocalDateTime dateTime)
        {
            return new LocalDate(dateTime.Year, dateTime.Month, 1);
        }

        public static LocalDate MonthAndYearOfDate(this LocalDate dateTime)
        {
            return new LocalDate(dateTime.Year, dateTime.Month, 1);
        }

        public static LocalDateTime UtcToLocalDateTime(this string source, string timeZoneId = null)
        {
            // ParseResult.Value throws when the text does not match the general instant pattern,
            // rather than returning a default.
            var instant = InstantPattern.General.Parse(source).Value;
            return new ZonedDateTime(instant, timeZoneId.GetValidTimeZone()).LocalDateTime;
        }

        internal static DateTimeZone GetValidTimeZone(this string timeZoneId)
        {
            // A null or unknown zone id falls back to the system default zone.
            var zone = timeZoneId != null ? DateTimeZoneProviders.Tzdb.GetZoneOrNull(timeZoneId) : null;
            return zone ?? DateTimeZoneProviders.Tzdb.GetSystemDefault();
        }

        public static LocalDateTime ToLocalDateTime(this Instant instant)
        {
            // Always uses the system default zone, unlike UtcToLocalDateTime, which can take a
            // zone id.
            var zone = DateTimeZoneProviders.Tzdb.GetSystemDefault();
            var zoned = new ZonedDateTime(instant, zone);
            return zoned.LocalDateTime;
        }
    }
}
