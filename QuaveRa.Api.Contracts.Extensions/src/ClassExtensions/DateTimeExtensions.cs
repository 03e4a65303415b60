/*
 * Converts UTC date-times and instant strings into zone-aware NodaTime values, and maps .NET
 * weekdays onto ISO weekdays. Both time conversions look up the zone id through one shared helper,
 * which falls back to the system default zone when the id is null or unknown to TZDB.
 */
using System;
using NodaTime;
using NodaTime.Text;

namespace QuaveRa.Api.Contracts.Extensions.ClassExtensions
{
    public static class DateTimeExtensions
    {
        public static ZonedDateTime ToZonedDateTime(this DateTime source, string timeZoneId)
        {
            // SpecifyKind overwrites the Kind, so a Local or Unspecified value is read as UTC with
            // no shift applied.
            return new ZonedDateTime(Instant.FromDateTimeUtc(DateTime.SpecifyKind(source, DateTimeKind.Utc)), GetValidTimeZone(timeZoneId));
        }

        public static IsoDayOfWeek ToIsoDayOfWeek(this DayOfWeek dayOfWeek)
        {
            return dayOfWeek switch
            {
                DayOfWeek.Monday => IsoDayOfWeek.Monday,
                DayOfWeek.Tuesday => IsoDayOfWeek.Tuesday,
                DayOfWeek.Wednesday => IsoDayOfWeek.Wednesday,
                DayOfWeek.Thursday => IsoDayOfWeek.Thursday,
                DayOfWeek.Friday => IsoDayOfWeek.Friday,
                DayOfWeek.Saturday => IsoDayOfWeek.Saturday,
                DayOfWeek.Sunday => IsoDayOfWeek.Sunday,
                _ => throw new ArgumentOutOfRangeException(nameof(dayOfWeek), dayOfWeek, null)
            };
        }


        public static LocalDateTime UtcToLocalDateTime(this string source, string timeZoneId)
        {
            var pattern = InstantPattern.General;
            // Reading parseResult.Value throws when parsing failed, so malformed text ends in an
            // exception rather than a fallback value.
            var parseResult = pattern.Parse(source);

            var zonedDateTime = new ZonedDateTime(parseResult.Value, GetValidTimeZone(timeZoneId));
            return zonedDateTime.LocalDateTime;
        }

        private static DateTimeZone GetValidTimeZone(string timeZoneId)
        {
            // A null id becomes an empty string because GetZoneOrNull rejects null; the empty id
            // then finds no zone and takes the system default.
            return DateTimeZoneProviders.Tzdb.GetZoneOrNull(timeZoneId ?? "") ??
                   DateTimeZoneProviders.Tzdb.GetSystemDefault();
        }
    }
}
