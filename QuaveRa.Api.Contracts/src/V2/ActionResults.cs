/*
 * Response bodies of the v2 customer API actions that change or clear member state, such as
 * booking, cancelling, deleting caches, buddies or guest requests, and submitting feedback or
 * questionnaire answers. The eight classes share one shape, a single MessageId string, and each
 * call still gets its own result type.
 */
namespace QuaveRa.Api.Contracts.V2
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using NodaTime;

    /// <summary>
    /// The action results carry a messageId, translated from the ApiActionResultMessages texts.
    /// </summary>
    public class BookScheduledActivityActionResult
    {
        /// <summary>
        /// Read from the JSON messageId property; it stays null when the answer leaves that
        /// property out.
        /// </summary>
        [JsonProperty("messageId")]
        public string MessageId { get; set; }
    }

    public class CancelMemberBookingActionResult
    {
        [JsonProperty("messageId")]
        public string MessageId { get; set; }
    }

    public class DeleteBookingsCacheActionResult
    {
        [JsonProperty("messageId")]
        public string MessageId { get; set; }
    }

    public class DeleteScheduledActivityCacheActionResult
    {
        [JsonProperty("messageId")]
        public string MessageId { get; set; }
    }

    public class DeleteBuddyActionResult
    {
        [JsonProperty("messageId")]
        public string MessageId { get; set; }
    }

    public class SubmitFeedbackActionResult
    {
        [JsonProperty("messageId")]
        public string MessageId { get; set; }
    }

    public class SubmitQuestionnaireAnswersActionResult
    {
        [JsonProperty("messageId")]
        public string MessageId { get; set; }
    }

    public class DeleteGuestRequestActionResult
    {
        [JsonProperty("messageId")]
        public string MessageId { get; set; }
    }
}
