/*
 * Reads the customer API's version data from one v2 diagnostics route through the V2ClientBase
 * pipeline. The overload without a token passes CancellationToken.None.
 */
namespace QuaveRa.Api.Gateway.V2.Clients
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using QuaveRa.Api.Contracts.Interfaces;
    using QuaveRa.Api.Contracts.V2;

    /// <summary>
    /// The version of the customer API.
    /// </summary>
    public class DiagnosticsV2Client : V2ClientBase, IDiagnosticsV2Client
    {
        public DiagnosticsV2Client(IHttpClientProvider httpClientProvider, IRequestPreprocessorV2 requestPreprocessor, IResponseProcessorV2 responseProcessor)
            : base(httpClientProvider, requestPreprocessor, responseProcessor)
        {
        }

        public Task<ApiVersionData> GetApiVersionAsync()
            => GetApiVersionAsync(CancellationToken.None);

        /// <summary>
        /// A GET with no query string and no body, whose result is read as ApiVersionData.
        /// </summary>
        public Task<ApiVersionData> GetApiVersionAsync(CancellationToken cancellationToken)
            => SendAsync<ApiVersionData>(HttpMethod.Get, "api/v2/diagnostics/version", null, cancellationToken);
    }
}
