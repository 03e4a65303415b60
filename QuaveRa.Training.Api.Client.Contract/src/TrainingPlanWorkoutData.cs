/*
 * Holds a full workout with its id, name, duration in seconds, exercise count, average
 * kilocalories and the list of TrainingPlanPhaseData that nest exercises and their sets. The
 * counts are plain stored values, not computed from Phases.
 */
using System = global::System;

namespace QuaveRa.Training.Api.Client.Contracts
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class TrainingPlanWorkoutData
    {
        [global::Newtonsoft.Json.JsonProperty("id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        [global::Newtonsoft.Json.JsonProperty("name", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// Taken as given, so it is not checked against the sum of the exercise durations, and a
        /// missing key gives null, not 0.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("durationInSeconds", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? DurationInSeconds { get; set; }

        /// <summary>
        /// May differ from the number of exercises found under Phases, since nothing here counts
        /// them.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("totalExercises", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? TotalExercises { get; set; }

        [global::Newtonsoft.Json.JsonProperty("averageKiloCalories", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? AverageKiloCalories { get; set; }

        [global::Newtonsoft.Json.JsonProperty("phases", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Collections.Generic.List<TrainingPlanPhaseData> Phases { get; set; }

    }

}
