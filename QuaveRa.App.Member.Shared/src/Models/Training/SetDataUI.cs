using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.Models.Training
{
    /// <summary>
    /// One set of an exercise (mapped from SetData): its length, the rest after it and its targets.
    /// </summary>
    public class SetDataUI
    {
        public string Id { get; set; }

        public int Position { get; set; }

        public int DurationInSeconds { get; set; }

        public int RestInSeconds { get; set; }

        public List<TrainingPlanTargetDataUI> Targets { get; set; }
    }
}
