using System.Collections.Generic;
using QuaveRa.App.Member.Contracts.Models;
using QuaveRa.App.Member.Contracts.Text;

namespace QuaveRa.App.Member.Contracts.Factories
{
    /// <summary>
    /// Provides a factory pattern to create a list of the days.
    /// NB: we don't use resx directly with DayOfWeek because not all platforms define the days of the week to match their culture.
    /// </summary>
    public interface IDaysOfWeekFactory
    {
        /// <summary>
        /// Returns the schedule entries in the correct translation order.
        /// </summary>
        /// <param name="translatedWeekDays">the names to translate the days of the week to.</param>
        /// <returns>the full list of days so that they may be filtered by active or ordered.</returns>
        IEnumerable<ILocalizedDayOfWeek> GetOrderedDaysOfWeek(IDaysOfWeekText translatedWeekDays);
    }
}
