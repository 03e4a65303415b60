/*
 * Supplies current dates and times behind an interface, mixing NodaTime types (date in a zone,
 * instant, zone) with DateTime values.
 */
namespace QuaveRa.Common.Contracts
{
    using System;
    using NodaTime;

    public interface IDateProvider
    {
        LocalDate GetCurrentDate(DateTimeZone zone);

        Instant GetCurrentDateTimeInstant();

        DateTime GetCurrentBusinessDay();

        DateTime GetCurrentBusinessDateTime();
        
        DateTime UtcNow { get; }

        DateTimeZone GetCurrentDateTimeZone();
    }
}
