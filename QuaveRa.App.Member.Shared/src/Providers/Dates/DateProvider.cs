/*
 * Reads the system clock directly, with no adjustment. The business day is today's date at
 * midnight UTC, and the time zone is the system default from TZDB.
 */
using System;
using NodaTime;
using NodaTime.Extensions;

namespace QuaveRa.App.Member.Shared.Providers.Dates
{
    public class DateProvider : IDateProvider
    {
        public LocalDate GetCurrentDate(DateTimeZone zone)
        {
            ZonedClock zonedClock = SystemClock.Instance.InZone(zone);
            // The date is taken in the given zone, so near midnight it can differ from the UTC
            // business day.
            return zonedClock.GetCurrentDate();
        }

        public Instant GetCurrentDateTimeInstant()
        {
            return SystemClock.Instance.GetCurrentInstant();
        }

        public DateTime GetCurrentBusinessDay()
        {
            return DateTime.UtcNow.Date;
        }

        public DateTime GetCurrentBusinessDateTime()
        {
            return DateTime.UtcNow;
        }

        public DateTimeZone GetCurrentDateTimeZone()
        {
            return DateTimeZoneProviders.Tzdb.GetSystemDefault();
        }

        public DateTime UtcNow => DateTime.UtcNow;
    }
}
