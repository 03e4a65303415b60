using System;

namespace QuaveRa.App.Member.Shared.Factories.DaysOfWeek
{
    /// <summary>
    /// A day of the week with its translated name and its place in the member's week.
    /// </summary>
    public class LocalizedDayOfWeek : ILocalizedDayOfWeek
    {
        public LocalizedDayOfWeek(DayOfWeek dayOfWeek, string name)
        {
            DayOfWeek = dayOfWeek;
            Name = name;
        }

        public int ListPosition { get; set; }

        public DayOfWeek DayOfWeek { get; }

        public string Name { get; }
    }
}
