/*
 * Carries a single nullable flag under "isEnabled": JSON true or false sets it, while an absent
 * key or null leaves it null, a third state the reader must handle.
 */
using System = global::System;

namespace QuaveRa.Training.Api.Client.Contracts
{
    [global::System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.0.24.0 (Newtonsoft.Json v12.0.0.0)")]
    public partial class TrainingPlanStatusData
    {
        [global::Newtonsoft.Json.JsonProperty("isEnabled", Required = global::Newtonsoft.Json.Required.Default, NullValueHandling = global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IsEnabled { get; set; }

    }

}
