/*
 * Push notification opt-in prompt thresholds: a session buffer in minutes, a minimum count of
 * distinct days and a minimum session count.
 */
namespace QuaveRa.App.Common.Configs.DataModels.PushNotificationOptInPrompt
{
    public class PushNotificationOptInPromptConfig : IPushNotificationOptInPromptConfig
    {
        public int AppSessionBufferMinutes { get; set; }

        public int MinimumDistinctDays { get; set; }

        public int MinimumSessionCount { get; set; }
    }
}
