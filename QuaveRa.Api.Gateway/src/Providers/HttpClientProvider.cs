namespace QuaveRa.Api.Gateway.Providers
{
    using System.Net.Http;

    /// <summary>
    /// The one HttpClient that the customer API and training API clients share, so that headers
    /// set on it once (such as the app's User-Agent) go with every call. The clients' request
    /// preprocessors give each request its absolute URL and per-request headers.
    /// </summary>
    public class HttpClientProvider : QuaveRa.Api.Contracts.Interfaces.IHttpClientProvider, QuaveRa.Training.Api.Contracts.IHttpClientProvider
    {
        private readonly HttpClient _httpClient = new HttpClient();

        public HttpClient GetHttpClient() => _httpClient;
    }
}
