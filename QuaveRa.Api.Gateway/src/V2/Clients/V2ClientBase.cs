namespace QuaveRa.Api.Gateway.V2.Clients
{
    using System.Net.Http;
    using System.Text;
    using System.Threading.Tasks;
    using QuaveRa.Api.Contracts.Interfaces;
    using QuaveRa.Api.Contracts.V2;
    using QuaveRa.Api.Gateway.Clients;

    /// <summary>
    /// Base of the customer API v2 clients: the shared HttpClient of the provider, the v2 request
    /// preprocessor (base URL, bearer, culture and brand headers) and the v2 response processor.
    /// Routes are relative, under api/v2/.
    /// </summary>
    public abstract class V2ClientBase : JsonClientBase
    {
        private readonly IRequestPreprocessorV2 _requestPreprocessor;
        private readonly IResponseProcessorV2 _responseProcessor;

        protected V2ClientBase(IHttpClientProvider httpClientProvider, IRequestPreprocessorV2 requestPreprocessor, IResponseProcessorV2 responseProcessor)
            : base(httpClientProvider.GetHttpClient())
        {
            _requestPreprocessor = requestPreprocessor;
            _responseProcessor = responseProcessor;
        }

        protected override Task PrepareRequestAsync(HttpClient client, HttpRequestMessage request, StringBuilder urlBuilder)
            => _requestPreprocessor.PrepareRequestAsync(client, request, urlBuilder);

        protected override Task ProcessResponseAsync(HttpClient client, HttpResponseMessage response)
            => _responseProcessor.ProcessResponseAsync(client, response);
    }
}
