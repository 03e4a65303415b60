namespace QuaveRa.Api.Gateway.Clients
{
    using System.Net.Http;
    using System.Text;
    using System.Threading.Tasks;
    using QuaveRa.Api.Contracts.Interfaces;
    using IRequestPreprocessor = QuaveRa.Common.Contracts.Clients.IRequestPreprocessor;

    /// <summary>
    /// Base of the customer API v1 clients. The v1 request preprocessor adds the headers only, so
    /// the routes (under api/v1/) are put after the customer API base URL here, the way the v2
    /// preprocessor does it; the app's v1 response processor handles the status codes.
    /// </summary>
    public abstract class V1ClientBase : JsonClientBase
    {
        private readonly IRequestPreprocessor _requestPreprocessor;
        private readonly IResponseProcessor _responseProcessor;
        private readonly IBaseUriProvider _baseUriProvider;

        protected V1ClientBase(IHttpClientProvider httpClientProvider, IRequestPreprocessor requestPreprocessor, IResponseProcessor responseProcessor, IBaseUriProvider baseUriProvider)
            : base(httpClientProvider.GetHttpClient())
        {
            _requestPreprocessor = requestPreprocessor;
            _responseProcessor = responseProcessor;
            _baseUriProvider = baseUriProvider;
        }

        protected override async Task PrepareRequestAsync(HttpClient client, HttpRequestMessage request, StringBuilder urlBuilder)
        {
            await _requestPreprocessor.PrepareRequestAsync(client, request).ConfigureAwait(false);
            var baseUri = _baseUriProvider.GetBaseUri()?.ToString()?.TrimEnd('/');
            urlBuilder.Insert(0, $"{baseUri}/");
        }

        protected override Task ProcessResponseAsync(HttpClient client, HttpResponseMessage response)
            => _responseProcessor.ProcessResponseAsync(client, response);
    }
}
