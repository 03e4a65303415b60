/*
 * Describes one training plan type with an id, a name and three hero image URLs keyed by goal,
 * plan and workout, all optional strings that Newtonsoft.Json binds to camelCase keys.
 */
using System = global::System;

namespace QuaveRa.Training.Api.Client.Contracts
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class TrainingPlanTypeData
    {
        /// <summary>
        /// ResourceMetadataData holds a list of these under "trainingPlanTypes".
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        [global::Newtonsoft.Json.JsonProperty("name", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// The three hero image URLs are independent fields, and a null one is not filled from the
        /// others, so each use needs its own fallback.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("goalHeroImageUrl", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GoalHeroImageUrl { get; set; }

        [global::Newtonsoft.Json.JsonProperty("planHeroImageUrl", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PlanHeroImageUrl { get; set; }

        [global::Newtonsoft.Json.JsonProperty("workoutHeroImageUrl", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string WorkoutHeroImageUrl { get; set; }

    }

}
