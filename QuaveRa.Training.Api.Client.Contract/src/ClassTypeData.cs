/*
 * Describes one class type for Newtonsoft.Json, mapping five optional members to camelCase keys. A
 * missing or null key leaves its member null, and null members are dropped from the output instead
 * of being written as null.
 */
using System = global::System;

namespace QuaveRa.Training.Api.Client.Contracts
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class ClassTypeData
    {
        [global::Newtonsoft.Json.JsonProperty("id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// A null list is omitted on output but an empty list is written as [], so the two states
        /// stay distinct across a round trip.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("names", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::System.Collections.Generic.List<string> Names { get; set; }

        /// <summary>
        /// Stored only as a string id; no lookup against ClassCategoryData happens in this class.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("categoryId", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CategoryId { get; set; }

        [global::Newtonsoft.Json.JsonProperty("heroImageUrl", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HeroImageUrl { get; set; }

        [global::Newtonsoft.Json.JsonProperty("introVideoUrl", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string IntroVideoUrl { get; set; }

    }

}
