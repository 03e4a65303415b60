/*
 * Declares a source of localized weekdays returned in a set order.
 */
using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.Factories.DaysOfWeek
{
    public interface IDaysOfWeekFactory
    {
        IEnumerable<ILocalizedDayOfWeek> GetOrderedDaysOfWeek();
    }
}
