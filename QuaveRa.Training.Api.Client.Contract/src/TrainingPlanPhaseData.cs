/*
 * Groups exercises into one named phase, with an id, name, position and a list of
 * TrainingPlanExerciseSummaryData that Newtonsoft.Json fills in JSON array order.
 */
using System = global::System;

namespace QuaveRa.Training.Api.Client.Contracts
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class TrainingPlanPhaseData
    {
        [global::Newtonsoft.Json.JsonProperty("id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        [global::Newtonsoft.Json.JsonProperty("name", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [global::Newtonsoft.Json.JsonProperty("position", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Position { get; set; }

        /// <summary>
        /// Null here means the key was missing or null, while an empty array gives an empty list;
        /// on output null is omitted and empty is written as [].
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("exercises", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Collections.Generic.List<TrainingPlanExerciseSummaryData> Exercises { get; set; }

    }

}
