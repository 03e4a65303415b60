namespace QuaveRa.Api.Contracts.V2
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "9.13.17.0 (Newtonsoft.Json v13.0.0.0)")]
    public class PrivilegeData
    {
        [Newtonsoft.Json.JsonProperty("privilegeSetName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PrivilegeSetName { get; set; }

        [Newtonsoft.Json.JsonProperty("privilegeName", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PrivilegeName { get; set; }


        public string ToJson() 
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static PrivilegeData FromJson(string data) 
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<PrivilegeData>(data);
        }
    }
}
