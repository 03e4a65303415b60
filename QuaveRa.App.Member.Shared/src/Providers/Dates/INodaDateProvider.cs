/*
 * Declares NodaTime views of the present: local and zoned date-time, today's date, and the start
 * date of the current week.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.Providers.Dates
{
    public interface INodaDateProvider
    {
        LocalDateTime Now { get; }

        ZonedDateTime ZonedNow { get; }

        LocalDate Today { get; }

        LocalDate GetStartDateOfCurrentWeek();
    }
}
