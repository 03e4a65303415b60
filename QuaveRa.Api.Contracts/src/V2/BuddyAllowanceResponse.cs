namespace QuaveRa.Api.Contracts.V2
{
    using System = global::System;
    using System.Collections.Generic;
    using NodaTime;
    using NodaTime.Text;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v13.0.0.0)")]
    public class BuddyAllowanceResponse
    {
        [Newtonsoft.Json.JsonProperty("frequencyRestriction", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public FrequencyRestriction FrequencyRestriction { get; set; }

        [Newtonsoft.Json.JsonProperty("buddyData", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<BuddyData2> BuddyData { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static BuddyAllowanceResponse FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<BuddyAllowanceResponse>(data);
        }
    }
}
