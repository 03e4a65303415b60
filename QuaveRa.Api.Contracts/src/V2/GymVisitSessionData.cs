namespace QuaveRa.Api.Contracts.V2
{
    using System = global::System;
    using NodaTime;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v13.0.0.0)")]
    public class GymVisitSessionData
    {
        [Newtonsoft.Json.JsonProperty("gym", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GymData Gym { get; set; }

        [Newtonsoft.Json.JsonProperty("startTime", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public LocalDateTime StartTime { get; set; }

        [Newtonsoft.Json.JsonProperty("duration", Required = Newtonsoft.Json.Required.Always)]
        public int Duration { get; set; }

        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("isDurationEstimated", Required = Newtonsoft.Json.Required.Always)]
        public bool IsDurationEstimated { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static GymVisitSessionData FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GymVisitSessionData>(data);
        }
    }
}
