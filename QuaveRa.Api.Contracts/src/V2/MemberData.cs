namespace QuaveRa.Api.Contracts.V2
{
    using System = global::System;
    using System.ComponentModel.DataAnnotations;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v13.0.0.0)")]
    public class MemberData
    {
        [Newtonsoft.Json.JsonProperty("id", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public MemberIdentityData Id { get; set; }

        [Newtonsoft.Json.JsonProperty("personalDetails", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PersonData PersonalDetails { get; set; }

        [Newtonsoft.Json.JsonProperty("homeGym", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GymData HomeGym { get; set; }

        [Newtonsoft.Json.JsonProperty("gymAccessPin", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string GymAccessPin { get; set; }

        [Newtonsoft.Json.JsonProperty("suspendedReason", Required = Newtonsoft.Json.Required.Always)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [Required(AllowEmptyStrings = true)]
        public SuspendedReason SuspendedReason { get; set; }

        [Newtonsoft.Json.JsonProperty("memberStatus", Required = Newtonsoft.Json.Required.Always)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [Required(AllowEmptyStrings = true)]
        public MemberStatus MemberStatus { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static MemberData FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MemberData>(data);
        }
    }
}
