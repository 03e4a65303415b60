/*
 * Carries one feedback entry as plain settable properties: message, category and sentiment, plus
 * app version, device and runtime platform details.
 */
namespace QuaveRa.App.Member.Shared.Models
{
    public class FeebackModel
    {
        public string AppVersion { get; set; }
        public string Category { get; set; }
        public string DeviceFormat { get; set; }
        public string DeviceName { get; set; }
        /// <summary>
        /// The only non-string property, so it reads zero when never set, whereas the string
        /// properties read null.
        /// </summary>
        public int MemberExternalId { get; set; }
        public string Message { get; set; }
        public string RunTimePlatform { get; set; }
        public string Sentiment { get; set; }
    }
}
