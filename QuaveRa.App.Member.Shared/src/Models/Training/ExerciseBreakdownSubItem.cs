namespace QuaveRa.App.Member.Shared.Models.Training
{
    /// <summary>
    /// One target of a breakdown item, e.g. 12 repetitions; Type is the target's name
    /// (see WellKnownTrainingTargets).
    /// </summary>
    public class ExerciseBreakdownSubItem
    {
        public string Type { get; set; }

        public string Title { get; set; }

        public string Value { get; set; }
    }
}
