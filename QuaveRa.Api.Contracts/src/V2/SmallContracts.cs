/*
 * Smaller v2 contracts for buddies, translated links, the API version, messages, questionnaire
 * answers and feedback. FeedbackRequestData nests AppDeviceData, and QuestionnaireAnswersData
 * holds AnswerData items. Their enum fields go over the wire as names through StringEnumConverter.
 */
namespace QuaveRa.Api.Contracts.V2
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using NodaTime;

    public class BuddyData
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("remainingVisits")]
        public int RemainingVisits { get; set; }
    }

    public class TranslatedUrlData
    {
        [JsonProperty("translatedUrl")]
        public string TranslatedUrl { get; set; }
    }

    /// <summary>
    /// Every web link of the app by its well-known key, for the brand and culture of the request.
    /// </summary>
    public class UrlsData
    {
        /// <summary>
        /// Null when the JSON has no translatedUrls. Newtonsoft fills this with a Dictionary, so
        /// looking up an absent key through the indexer throws KeyNotFoundException.
        /// </summary>
        [JsonProperty("translatedUrls")]
        public IDictionary<string, string> TranslatedUrls { get; set; }
    }

    public class ApiVersionData
    {
        /// <summary>
        /// A string, so the version is never parsed or compared as a version here.
        /// </summary>
        [JsonProperty("version")]
        public string Version { get; set; }

        [JsonProperty("apiNameId")]
        public string ApiNameId { get; set; }
    }

    public class MessageData
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// Nullable: a missing level gives null; otherwise the enum name is read.
        /// </summary>
        [JsonProperty("level")]
        [JsonConverter(typeof(StringEnumConverter))]
        public MessageLevel? Level { get; set; }
    }

    public class QuestionnaireAnswersData
    {
        [JsonProperty("questionnaireId")]
        public int QuestionnaireId { get; set; }

        [JsonProperty("answers")]
        public List<AnswerData> Answers { get; set; }
    }

    public class AnswerData
    {
        [JsonProperty("questionId")]
        public int QuestionId { get; set; }

        /// <summary>
        /// Nullable for an unanswered question; under default null handling it is written as JSON
        /// null rather than left out.
        /// </summary>
        [JsonProperty("selectedOption")]
        public int? SelectedOption { get; set; }
    }

    public class FeedbackRequestData
    {
        /// <summary>
        /// The nested device details are serialized with the same settings as the outer body.
        /// </summary>
        [JsonProperty("appDeviceDetails")]
        public AppDeviceData AppDeviceDetails { get; set; }

        [JsonProperty("category")]
        [JsonConverter(typeof(StringEnumConverter))]
        public FeedbackCategory Category { get; set; }

        [JsonProperty("rating")]
        [JsonConverter(typeof(StringEnumConverter))]
        public FeedbackRating Rating { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }

    public class AppDeviceData
    {
        [JsonProperty("appVersion")]
        public string AppVersion { get; set; }

        [JsonProperty("deviceFormat")]
        [JsonConverter(typeof(StringEnumConverter))]
        public DeviceFormat DeviceFormat { get; set; }

        [JsonProperty("deviceName")]
        public string DeviceName { get; set; }

        /// <summary>
        /// The JSON name keeps a capital T, runTimePlatform, so renaming the property alone won't
        /// change the wire name.
        /// </summary>
        [JsonProperty("runTimePlatform")]
        [JsonConverter(typeof(StringEnumConverter))]
        public RuntimePlatform RunTimePlatform { get; set; }
    }
}
