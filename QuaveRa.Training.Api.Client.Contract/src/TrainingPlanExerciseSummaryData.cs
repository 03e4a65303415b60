/*
 * Summarizes one exercise inside a phase, with its id, position, name, duration, two GIF URLs, two
 * flags, an equipment name and a list of SetData. Every member is optional, and reference and
 * nullable value members alike stay null when their key is missing or null. Nested sets become
 * SetData objects in the order they appear in the JSON array.
 */
using System = global::System;

namespace QuaveRa.Training.Api.Client.Contracts
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class TrainingPlanExerciseSummaryData
    {
        [global::Newtonsoft.Json.JsonProperty("id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// Position is carried as given, and neither Sets nor the parent phase's Exercises list is
        /// re-sorted by it here.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("position", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Position { get; set; }

        [global::Newtonsoft.Json.JsonProperty("name", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [global::Newtonsoft.Json.JsonProperty("durationInSeconds", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? DurationInSeconds { get; set; }

        [global::Newtonsoft.Json.JsonProperty("smallGifUrl", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SmallGifUrl { get; set; }

        [global::Newtonsoft.Json.JsonProperty("largeGifUrl", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LargeGifUrl { get; set; }

        /// <summary>
        /// Both flags are bool?, so each has three states: {"isInterval": false} gives false, while
        /// {} gives null, which is not the same as false.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("isInterval", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsInterval { get; set; }

        [global::Newtonsoft.Json.JsonProperty("isTimedExercise", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsTimedExercise { get; set; }

        [global::Newtonsoft.Json.JsonProperty("equipmentName", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string EquipmentName { get; set; }

        /// <summary>
        /// The sets' own DurationInSeconds values are not summed into this object's
        /// DurationInSeconds; the two are independent stored fields.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("sets", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Collections.Generic.List<SetData> Sets { get; set; }

    }

}
