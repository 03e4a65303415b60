namespace QuaveRa.App.Member.Shared.Models.Training
{
    /// <summary>
    /// One instruction step of an exercise (mapped from StepData).
    /// </summary>
    public class StepDataUI
    {
        public int Position { get; set; }

        public string Description { get; set; }
    }
}
