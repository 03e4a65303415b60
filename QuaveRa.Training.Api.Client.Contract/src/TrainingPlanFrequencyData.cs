/*
 * Represents one frequency option with an id, a nullable integer frequency, a description and an
 * image URI, all bound by Newtonsoft.Json to camelCase keys and each left null when absent.
 */
using System = global::System;

namespace QuaveRa.Training.Api.Client.Contracts
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class TrainingPlanFrequencyData
    {
        [global::Newtonsoft.Json.JsonProperty("id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// A JSON number such as 3 becomes 3, while a missing key or an explicit null gives null,
        /// which is distinct from 0.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("frequency", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? Frequency { get; set; }

        [global::Newtonsoft.Json.JsonProperty("description", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }

        [global::Newtonsoft.Json.JsonProperty("imageUri", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ImageUri { get; set; }

    }

}
