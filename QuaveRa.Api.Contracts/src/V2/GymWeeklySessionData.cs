namespace QuaveRa.Api.Contracts.V2
{
    using System = global::System;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v13.0.0.0)")]
    public class GymWeeklySessionData
    {
        [Newtonsoft.Json.JsonProperty("weeklyGymBusyness", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<GymDailySessionsData> WeeklyGymBusyness { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static GymWeeklySessionData FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GymWeeklySessionData>(data);
        }
    }
}
