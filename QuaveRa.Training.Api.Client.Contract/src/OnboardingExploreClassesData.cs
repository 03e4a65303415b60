/*
 * Wraps the list of OnboardingExploreClassData entries under "classes"; the list keeps the JSON
 * array order, and an absent key yields null rather than an empty list.
 */
using System = global::System;

namespace QuaveRa.Training.Api.Client.Contracts
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class OnboardingExploreClassesData
    {
        [global::Newtonsoft.Json.JsonProperty("classes", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Collections.Generic.List<OnboardingExploreClassData> Classes { get; set; }

    }

}
