/*
 * Converts DateTime values into NodaTime types: a UTC instant placed in a resolved time zone, or a
 * plain calendar date.
 */
using System;
using NodaTime;

namespace QuaveRa.App.Member.Shared.Extensions
{
    public static class DateTimeExtensions
    {
        public static ZonedDateTime ToZonedDateTime(this DateTime source, string timeZoneId = null)
        {
            // Instant.FromDateTimeUtc requires a DateTime whose Kind is Utc and throws for any
            // other Kind.
            var instant = Instant.FromDateTimeUtc(source);
            return new ZonedDateTime(instant, timeZoneId.GetValidTimeZone());
        }
        
        public static LocalDate ToLocalDate(this DateTime dateTime)
        {
            // Keeps only the date part; the Kind and time of day are ignored.
            return LocalDate.FromDateTime(dateTime);
        }
    }
}
