/*
 * Contract for feedback prompt thresholds; the ForNextPrompt pair gives separate minimums from the
 * first-prompt values.
 */
namespace QuaveRa.App.Common.Configs.DataModels.AppStoreFeedbackPrompt
{
    public interface IAppStoreFeedbackPromptConfig
    {
        int AppSessionBufferMinutes { get; set; }

        int MinimumDistinctDays { get; set; }

        int MinimumDistinctDaysForNextPrompt { get; set; }

        int MinimumSessionCount { get; set; }

        int MinimumSessionCountForNextPrompt { get; set; }
    }
}
