namespace QuaveRa.Api.Contracts.V1
{
    /// <summary>
    /// The request headers as the customer API read them: the Accept-Language and brand header
    /// values it received.
    /// </summary>
    public class DiagnosticHeaderData
    {
        [Newtonsoft.Json.JsonProperty("acceptLanguages")]
        public string AcceptLanguages { get; set; }

        [Newtonsoft.Json.JsonProperty("brandNames")]
        public string BrandNames { get; set; }
    }
}
