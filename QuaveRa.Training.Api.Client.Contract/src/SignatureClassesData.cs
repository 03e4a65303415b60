/*
 * Holds one optional hero image URL under "heroImageUrl", the same shape as NewClassesData and
 * PopularClassesData but a distinct type; a null value is ignored on input and omitted on output.
 */
using System = global::System;

namespace QuaveRa.Training.Api.Client.Contracts
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class SignatureClassesData
    {
        [global::Newtonsoft.Json.JsonProperty("heroImageUrl", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HeroImageUrl { get; set; }

    }

}
