/*
 * Summarizes one workout entry of a week with a position, a day id, a schema id, a duration, an
 * exercise count and average kilocalories. Unlike TrainingPlanWorkoutData it has no id, name or
 * phase list of its own. Each member stays null when its key is absent.
 */
using System = global::System;

namespace QuaveRa.Training.Api.Client.Contracts
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class TrainingPlanWorkoutSummaryData
    {
        [global::Newtonsoft.Json.JsonProperty("position", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Position { get; set; }

        /// <summary>
        /// DayId and SchemaId are plain string ids, and nothing here links them to a
        /// TrainingPlanWorkoutData.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("dayId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DayId { get; set; }

        [global::Newtonsoft.Json.JsonProperty("schemaId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SchemaId { get; set; }

        [global::Newtonsoft.Json.JsonProperty("durationInSeconds", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? DurationInSeconds { get; set; }

        [global::Newtonsoft.Json.JsonProperty("totalExercises", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? TotalExercises { get; set; }

        /// <summary>
        /// Held as int?, so it is null, not 0, when the key is absent or null.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("averageKiloCalories", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? AverageKiloCalories { get; set; }

    }

}
