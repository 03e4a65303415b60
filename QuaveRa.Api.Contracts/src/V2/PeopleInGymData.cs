namespace QuaveRa.Api.Contracts.V2
{
    using System = global::System;
    using NodaTime;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v13.0.0.0)")]
    public class PeopleInGymData
    {
        [Newtonsoft.Json.JsonProperty("totalPeopleInGym", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? TotalPeopleInGym { get; set; }

        [Newtonsoft.Json.JsonProperty("totalPeopleInClasses", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? TotalPeopleInClasses { get; set; }

        [Newtonsoft.Json.JsonProperty("attendanceTime", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ZonedDateTime AttendanceTime { get; set; }

        [Newtonsoft.Json.JsonProperty("lastRefreshed", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public Instant LastRefreshed { get; set; }

        [Newtonsoft.Json.JsonProperty("maximumCapacity", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int? MaximumCapacity { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static PeopleInGymData FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<PeopleInGymData>(data);
        }
    }
}
