/*
 * Reads two customer API v1 diagnostic routes through the V1ClientBase pipeline: the request
 * headers as DiagnosticHeaderData, and the culture as a plain string. The parameterless overloads
 * forward CancellationToken.None.
 */
namespace QuaveRa.Api.Gateway.V1.Clients
{
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using QuaveRa.Api.Contracts.Interfaces;
    using QuaveRa.Api.Contracts.V1;
    using QuaveRa.Api.Gateway.Clients;
    using IRequestPreprocessor = QuaveRa.Common.Contracts.Clients.IRequestPreprocessor;

    public class DiagnosticClient : V1ClientBase, IDiagnosticClient
    {
        public DiagnosticClient(IHttpClientProvider httpClientProvider, IRequestPreprocessor requestPreprocessor, IResponseProcessor responseProcessor, IBaseUriProvider baseUriProvider)
            : base(httpClientProvider, requestPreprocessor, responseProcessor, baseUriProvider)
        {
        }

        public Task<DiagnosticHeaderData> GetHeadersAsync()
            => GetHeadersAsync(CancellationToken.None);

        public Task<DiagnosticHeaderData> GetHeadersAsync(CancellationToken cancellationToken)
            => SendAsync<DiagnosticHeaderData>(HttpMethod.Get, "api/v1/diagnostic/headers", null, cancellationToken);

        public Task<string> GetAcceptLanguageHeaderAsync()
            => GetAcceptLanguageHeaderAsync(CancellationToken.None);

        /// <summary>
        /// The route is diagnostic/culture, while the method name speaks of the Accept-Language
        /// header. The response is asked for as a string rather than as a data type.
        /// </summary>
        public Task<string> GetAcceptLanguageHeaderAsync(CancellationToken cancellationToken)
            => SendAsync<string>(HttpMethod.Get, "api/v1/diagnostic/culture", null, cancellationToken);
    }
}
