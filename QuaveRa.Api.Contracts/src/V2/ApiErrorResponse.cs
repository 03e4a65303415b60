namespace QuaveRa.Api.Contracts.V2
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using NodaTime;

    /// <summary>
    /// Error body of a failed customer API call. MessageId is a key of the ErrorHandlersText
    /// texts; the first InnerErrors key, when any, is shown instead.
    /// </summary>
    public class ApiErrorResponse
    {
        [JsonProperty("statusCode")]
        public int StatusCode { get; set; }

        [JsonProperty("messageId")]
        public string MessageId { get; set; }

        [JsonProperty("oopsCode")]
        public string OopsCode { get; set; }

        [JsonProperty("innerErrors")]
        public IDictionary<string, string> InnerErrors { get; set; }
    }
}
