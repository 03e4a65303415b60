/*
 * Pairs one training plan id with a list of class type ids, both optional; a missing
 * "classTypeIds" key leaves ClassTypeIds null rather than an empty list, so looping over it needs
 * a null check first.
 */
using System = global::System;

namespace QuaveRa.Training.Api.Client.Contracts
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class OnboardingExploreClassData
    {
        [global::Newtonsoft.Json.JsonProperty("trainingPlanId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TrainingPlanId { get; set; }

        [global::Newtonsoft.Json.JsonProperty("classTypeIds", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Collections.Generic.List<string> ClassTypeIds { get; set; }

    }

}
