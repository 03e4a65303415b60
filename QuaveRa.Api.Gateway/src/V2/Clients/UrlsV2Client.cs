/*
 * Fetches all links as UrlsData with a single GET to api/v2/urls, through the request and response
 * processing of V2ClientBase. The parameterless overload forwards CancellationToken.None, so that
 * call cannot be cancelled.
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
    /// The web links of the brand and culture of the request.
    /// </summary>
    public class UrlsV2Client : V2ClientBase, IUrlsV2Client
    {
        public UrlsV2Client(IHttpClientProvider httpClientProvider, IRequestPreprocessorV2 requestPreprocessor, IResponseProcessorV2 responseProcessor)
            : base(httpClientProvider, requestPreprocessor, responseProcessor)
        {
        }

        public Task<UrlsData> GetAllUrlsAsync()
            => GetAllUrlsAsync(CancellationToken.None);

        /// <summary>
        /// A GET sends nothing, hence the null third argument.
        /// </summary>
        public Task<UrlsData> GetAllUrlsAsync(CancellationToken cancellationToken)
            => SendAsync<UrlsData>(HttpMethod.Get, "api/v2/urls", null, cancellationToken);
    }
}
