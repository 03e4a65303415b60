namespace QuaveRa.Api.Contracts.V2
{
    using System = global::System;
    using System.ComponentModel.DataAnnotations;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v13.0.0.0)")]
    public class MembershipOptionData
    {
        [Newtonsoft.Json.JsonProperty("option", Required = Newtonsoft.Json.Required.Always)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [Required(AllowEmptyStrings = true)]
        public MembershipOptionType Option { get; set; }

        [Newtonsoft.Json.JsonProperty("targetUrl", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TargetUrl { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static MembershipOptionData FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MembershipOptionData>(data);
        }
    }
}
