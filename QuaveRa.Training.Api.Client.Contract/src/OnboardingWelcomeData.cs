/*
 * Holds the welcome section's video URL and still image URL as plain strings; neither is checked
 * to be a valid URL here, and each stays null when its key is missing or null in the JSON.
 */
using System = global::System;

namespace QuaveRa.Training.Api.Client.Contracts
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class OnboardingWelcomeData
    {
        [global::Newtonsoft.Json.JsonProperty("introVideoUrl", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string IntroVideoUrl { get; set; }

        [global::Newtonsoft.Json.JsonProperty("introVideoStillImageUrl", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string IntroVideoStillImageUrl { get; set; }

    }

}
