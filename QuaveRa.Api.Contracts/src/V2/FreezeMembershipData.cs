namespace QuaveRa.Api.Contracts.V2
{
    using System = global::System;
    using System.ComponentModel.DataAnnotations;
    using NodaTime;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v13.0.0.0)")]
    public class FreezeMembershipData
    {
        [Newtonsoft.Json.JsonProperty("status", Required = Newtonsoft.Json.Required.Always)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [Required(AllowEmptyStrings = true)]
        public FrozenMembershipStatus Status { get; set; }

        [Newtonsoft.Json.JsonProperty("frozenFrom", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LocalDate FrozenFrom { get; set; }

        [Newtonsoft.Json.JsonProperty("frozenTo", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LocalDate FrozenTo { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static FreezeMembershipData FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<FreezeMembershipData>(data);
        }
    }
}
