namespace QuaveRa.Api.Contracts.V2
{
    using System = global::System;
    using System.Collections.Generic;
    using NodaTime;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v13.0.0.0)")]
    public class GymDailySessionsData
    {
        [Newtonsoft.Json.JsonProperty("dayOfWeek", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public IsoDayOfWeek? DayOfWeek { get; set; }

        [Newtonsoft.Json.JsonProperty("hourlyGymBusyness", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<PeopleInGymData> HourlyGymBusyness { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static GymDailySessionsData FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GymDailySessionsData>(data);
        }
    }
}
