using System.Collections.Generic;
using System.Linq;

namespace QuaveRa.App.Member.Shared.Models.Training
{
    /// <summary>
    /// The instruction steps of an exercise in order; shown as text (one numbered line per step).
    /// </summary>
    public class ExerciseInstructions
    {
        public ExerciseInstructions(IEnumerable<StepDataUI> steps)
        {
            Steps = steps?.OrderBy(s => s.Position).ToList() ?? new List<StepDataUI>();
        }

        public IList<StepDataUI> Steps { get; }

        public override string ToString()
        {
            return string.Join("\n", Steps.Select((step, index) => $"{index + 1}. {step.Description}"));
        }
    }
}
