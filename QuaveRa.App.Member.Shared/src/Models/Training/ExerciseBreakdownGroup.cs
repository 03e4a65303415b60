using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.Models.Training
{
    /// <summary>
    /// One set of an exercise's breakdown: the set's item, then its rest when it has one.
    /// </summary>
    public class ExerciseBreakdownGroup
    {
        public string Title { get; set; }

        public IList<ExerciseBreakdownItem> Items { get; set; } = new List<ExerciseBreakdownItem>();
    }
}
