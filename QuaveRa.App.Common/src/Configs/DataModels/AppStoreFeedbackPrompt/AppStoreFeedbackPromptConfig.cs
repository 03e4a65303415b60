/*
 * Feedback prompt thresholds: a session buffer in minutes, plus minimum distinct-day and session
 * counts, each with a separate value for the next prompt.
 */
namespace QuaveRa.App.Common.Configs.DataModels.AppStoreFeedbackPrompt
{
    public class AppStoreFeedbackPromptConfig : IAppStoreFeedbackPromptConfig
    {
        public int AppSessionBufferMinutes { get; set; }

        public int MinimumDistinctDays { get; set; }

        public int MinimumDistinctDaysForNextPrompt { get; set; }

        public int MinimumSessionCount { get; set; }

        public int MinimumSessionCountForNextPrompt { get; set; }
    }
}
