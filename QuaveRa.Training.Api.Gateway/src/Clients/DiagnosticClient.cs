/*
 * Calls the training API's diagnostic routes through TrainingClientBase. Each overload without a
 * token forwards CancellationToken.None to its token overload, which builds the route from
 * WellKnownRoutes and calls SendAsync with no body.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.Training.Api.Client.Contracts;
using QuaveRa.Training.Api.Contracts;
using QuaveRa.Training.Api.Contracts.Contracts;

namespace QuaveRa.Training.Api.Gateway.Clients
{
    /// <summary>
    /// The training API's diagnostics: a chosen status code, the culture it read and its version.
    /// </summary>
    public class DiagnosticClient : TrainingClientBase, IDiagnosticClient
    {
        public DiagnosticClient(IHttpClientProvider httpClientProvider, IRequestPreprocessor requestPreprocessor, IResponseProcessor responseProcessor)
            : base(httpClientProvider, requestPreprocessor, responseProcessor)
        {
        }

        public Task GetStatusCodeAsync(int statusCode)
            => GetStatusCodeAsync(statusCode, CancellationToken.None);

        /// <summary>
        /// The caller's statusCode travels as a query value. The call returns no result, so only
        /// the task's completion or failure can be observed.
        /// </summary>
        public Task GetStatusCodeAsync(int statusCode, CancellationToken cancellationToken)
            => SendAsync(HttpMethod.Get, WithQuery(Route(WellKnownRoutes.Diagnostic.StatusCode), ("statusCode", statusCode)), null, cancellationToken);

        public Task<string> GetAcceptLanguageHeaderAsync()
            => GetAcceptLanguageHeaderAsync(CancellationToken.None);

        /// <summary>
        /// The response is read as a plain string rather than a contract type.
        /// </summary>
        public Task<string> GetAcceptLanguageHeaderAsync(CancellationToken cancellationToken)
            => SendAsync<string>(HttpMethod.Get, Route(WellKnownRoutes.Diagnostic.Culture), null, cancellationToken);

        public Task<ApiVersionData> GetApiVersionAsync()
            => GetApiVersionAsync(CancellationToken.None);

        /// <summary>
        /// Reads the version into ApiVersionData from its own diagnostic route.
        /// </summary>
        public Task<ApiVersionData> GetApiVersionAsync(CancellationToken cancellationToken)
            => SendAsync<ApiVersionData>(HttpMethod.Get, Route(WellKnownRoutes.Diagnostic.ApiVersion), null, cancellationToken);
    }
}
