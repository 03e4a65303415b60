/*
 * Carries one optional "heroImageUrl" string; a null value is ignored when read and omitted when
 * written, so the property stays null.
 */
using System = global::System;

namespace QuaveRa.Training.Api.Client.Contracts
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class PopularClassesData
    {
        [global::Newtonsoft.Json.JsonProperty("heroImageUrl", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string HeroImageUrl { get; set; }

    }

}
