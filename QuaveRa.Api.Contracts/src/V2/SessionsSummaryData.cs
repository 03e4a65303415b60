namespace QuaveRa.Api.Contracts.V2
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v13.0.0.0)")]
    public class SessionsSummaryData
    {
        [Newtonsoft.Json.JsonProperty("activities", Required = Newtonsoft.Json.Required.Always)]
        public int Activities { get; set; }

        [Newtonsoft.Json.JsonProperty("visits", Required = Newtonsoft.Json.Required.Always)]
        public int Visits { get; set; }

        [Newtonsoft.Json.JsonProperty("duration", Required = Newtonsoft.Json.Required.Always)]
        public int Duration { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static SessionsSummaryData FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SessionsSummaryData>(data);
        }
    }
}
