/*
 * Holds one class category that Newtonsoft.Json reads from or writes to JSON, with four optional
 * string fields mapped to camelCase keys. Each field is null when its key is missing or null in
 * the input, and a null field is left out of the output rather than written as null.
 */
using System = global::System;

namespace QuaveRa.Training.Api.Client.Contracts
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class ClassCategoryData
    {
        /// <summary>
        /// Kept as a plain string, and nothing here checks that it is unique or non-empty.
        /// </summary>
        [global::Newtonsoft.Json.JsonProperty("id", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Id { get; set; }

        [global::Newtonsoft.Json.JsonProperty("name", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [global::Newtonsoft.Json.JsonProperty("primaryColor", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PrimaryColor { get; set; }

        [global::Newtonsoft.Json.JsonProperty("secondaryColor", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SecondaryColor { get; set; }

    }

}
