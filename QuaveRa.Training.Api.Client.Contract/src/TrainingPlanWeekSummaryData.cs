/*
 * Summarizes one week of a plan with an id, a nullable position and its list of
 * TrainingPlanWorkoutSummaryData entries, read in JSON array order.
 */
using System = global::System;

namespace QuaveRa.Training.Api.Client.Contracts
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class TrainingPlanWeekSummaryData
    {
        [global::Newtonsoft.Json.JsonProperty("id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        [global::Newtonsoft.Json.JsonProperty("position", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Position { get; set; }

        /// <summary>
        /// A missing "workouts" key leaves Workouts null, while "workouts": [] gives an empty list,
        /// so code counting workouts has to cover both.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("workouts", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Collections.Generic.List<TrainingPlanWorkoutSummaryData> Workouts { get; set; }

    }

}
