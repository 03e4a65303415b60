/*
 * Extends the class data with a start time held as a zoned date-time.
 */
using NodaTime;

namespace QuaveRa.Api.Contracts.Extensions
{
    public class ClassDataUI : ClassData
    {
        public ZonedDateTime StartDateTimeLocal { get; set; }

    }
}
