/*
 * Declares current-time queries. Some return NodaTime values: a date in a given zone, an instant
 * and the current zone. Others return System.DateTime values: the business day, the business
 * date-time and UtcNow.
 */
using System;
using NodaTime;

namespace QuaveRa.App.Member.Shared.Providers.Dates
{
    public interface IDateProvider
    {
        /// <summary>
        /// The same instant can fall on different dates in different zones, so the caller supplies
        /// the zone.
        /// </summary>
        LocalDate GetCurrentDate(DateTimeZone zone);

        Instant GetCurrentDateTimeInstant();

        DateTime  GetCurrentBusinessDay();

        DateTime GetCurrentBusinessDateTime();

        DateTime UtcNow { get; }

        DateTimeZone GetCurrentDateTimeZone();
    }
}
