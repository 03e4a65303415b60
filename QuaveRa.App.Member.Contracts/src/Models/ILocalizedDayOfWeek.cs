using System;

namespace QuaveRa.App.Member.Contracts.Models
{
    /// <summary>
    /// We can't directly use <see cref="DayOfWeek"/> because of the variance over different platforms translation file formats.
    /// From this we can ensure that the List Position is correct and starts on Monday.
    /// </summary>
    public interface ILocalizedDayOfWeek
    {
        /// <summary>
        /// Represents the position in the container (starting at 0) to show this object at.
        /// </summary>
        int ListPosition { get; set; }

        /// <summary>
        /// Gets the value of the day.
        /// </summary>
        DayOfWeek DayOfWeek { get; }

        /// <summary>
        /// Gets the current translated name of the text day of the week by current localization.
        /// </summary>
        string Name { get; }
    }
}
