namespace QuaveRa.Api.Contracts.V1
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class LiveChatData
    {
        /// <summary>The GymChat URL for this gym</summary>
        [Newtonsoft.Json.JsonProperty("url", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Url { get; set; }
    
        /// <summary>The time zone this gym is in.</summary>
        [Newtonsoft.Json.JsonProperty("timeZone", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public NodaTime.DateTimeZone TimeZone { get; set; }
    
        /// <summary>The times chat is open.</summary>
        [Newtonsoft.Json.JsonProperty("operationalHours", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.List<LiveChatHoursData> OperationalHours { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static LiveChatData FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LiveChatData>(data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v10.0.0.0)")]
    public class LiveChatHoursData
    {
        /// <summary>The day of the week these times apply to.</summary>
        [Newtonsoft.Json.JsonProperty("dayOfWeek", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public NodaTime.IsoDayOfWeek DayOfWeek { get; set; }
    
        /// <summary>The time the chat opens</summary>
        [Newtonsoft.Json.JsonProperty("openTime", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required]
        public NodaTime.LocalTime OpenTime { get; set; }
    
        /// <summary>The time the chat closes.</summary>
        [Newtonsoft.Json.JsonProperty("closeTime", Required = Newtonsoft.Json.Required.DisallowNull)]
        [System.ComponentModel.DataAnnotations.Required]
        public NodaTime.LocalTime CloseTime { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static LiveChatHoursData FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<LiveChatHoursData>(data);
        }
    }
}
