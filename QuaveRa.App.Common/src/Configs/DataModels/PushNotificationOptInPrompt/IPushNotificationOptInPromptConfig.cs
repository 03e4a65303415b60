/*
 * Contract for opt-in prompt thresholds; unlike the feedback prompt, it has no next-prompt
 * minimums.
 */
namespace QuaveRa.App.Common.Configs.DataModels.PushNotificationOptInPrompt
{
    public interface IPushNotificationOptInPromptConfig
    {
        int AppSessionBufferMinutes { get; set; }

        int MinimumDistinctDays { get; set; }

        int MinimumSessionCount { get; set; }
    }
}
