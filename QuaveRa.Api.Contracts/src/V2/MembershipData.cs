namespace QuaveRa.Api.Contracts.V2
{
    using System = global::System;
    using System.ComponentModel.DataAnnotations;
    using System.Collections.Generic;
    using NodaTime;
    using NodaTime.Text;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v13.0.0.0)")]
    public class MembershipData
    {
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Always)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [Required(AllowEmptyStrings = true)]
        public MembershipName Name { get; set; }

        [Newtonsoft.Json.JsonProperty("level", Required = Newtonsoft.Json.Required.Always)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        [Required(AllowEmptyStrings = true)]
        public MembershipLevel Level { get; set; }

        [Newtonsoft.Json.JsonProperty("startDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ZonedDateTime StartDate { get; set; }

        [Newtonsoft.Json.JsonProperty("endDate", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ZonedDateTime EndDate { get; set; }

        [Newtonsoft.Json.JsonProperty("paymentDayOfMonth", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? PaymentDayOfMonth { get; set; }

        [Newtonsoft.Json.JsonProperty("hoursOfAccess", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<DayTimeRestrictionData> HoursOfAccess { get; set; }

        [Newtonsoft.Json.JsonProperty("includedGyms", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<GymData> IncludedGyms { get; set; }

        [Newtonsoft.Json.JsonProperty("freezeDetails", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public FreezeMembershipData FreezeDetails { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static MembershipData FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MembershipData>(data);
        }
    }
}
