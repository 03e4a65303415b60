/*
 * Holds a video URL and a still image URL as strings under "introVideoUrl" and
 * "introVideoStillImageUrl"; its members match OnboardingWelcomeData one for one, yet the two are
 * separate types and one cannot be assigned where the other is expected.
 */
using System = global::System;

namespace QuaveRa.Training.Api.Client.Contracts
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class OnboardingDiscoverClassesData
    {
        [global::Newtonsoft.Json.JsonProperty("introVideoUrl", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string IntroVideoUrl { get; set; }

        [global::Newtonsoft.Json.JsonProperty("introVideoStillImageUrl", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string IntroVideoStillImageUrl { get; set; }

    }

}
