using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Member.Shared.Enums;

namespace QuaveRa.App.Member.Shared.Models.Training
{
    /// <summary>
    /// One step of an exercise's breakdown: a set (or interval) to do, or the rest after it.
    /// </summary>
    public class ExerciseBreakdownItem
    {
        public ExerciseBreakdownItemType Type { get; set; }

        public bool IsRest { get; set; }

        public string Description { get; set; }

        public int DurationSecs { get; set; }

        public IList<ExerciseBreakdownSubItem> Items { get; set; } = new List<ExerciseBreakdownSubItem>();

        public IEnumerable<ExerciseBreakdownSubItem> GetSubItemsOfType(string type) =>
            Items.Where(i => string.Equals(i.Type, type, System.StringComparison.InvariantCultureIgnoreCase));
    }
}
