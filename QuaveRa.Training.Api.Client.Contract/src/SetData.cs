/*
 * Describes one set with an id, optional rest and duration counts in seconds, a position and a
 * list of TargetData. The integers are nullable, so a missing key yields null rather than 0.
 */
using System = global::System;

namespace QuaveRa.Training.Api.Client.Contracts
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class SetData
    {
        [global::Newtonsoft.Json.JsonProperty("id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// Read as int?, so a JSON value of 30 gives 30, while an absent or null "restInSeconds"
        /// gives null, and a caller that needs a number must pick its own default.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("restInSeconds", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? RestInSeconds { get; set; }

        [global::Newtonsoft.Json.JsonProperty("durationInSeconds", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? DurationInSeconds { get; set; }

        /// <summary>
        /// Carried as given; the Targets list and any list holding this set are not re-sorted by it
        /// here.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("position", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Position { get; set; }

        [global::Newtonsoft.Json.JsonProperty("targets", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Collections.Generic.List<TargetData> Targets { get; set; }

    }

}
