/*
 * Pairs a DayOfWeek with a name; only ListPosition is settable.
 */
using System;

namespace QuaveRa.App.Member.Shared.Factories.DaysOfWeek
{
    public interface ILocalizedDayOfWeek
    {
        int ListPosition { get; set; }
        DayOfWeek DayOfWeek { get; }
        string Name { get; }
    }
}
