/*
 * Fetches the gym list with one GET on the customer API v2 gyms route, through the V2ClientBase
 * pipeline.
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
    /// All gyms.
    /// </summary>
    public class GymsV2Client : V2ClientBase, IGymsV2Client
    {
        public GymsV2Client(IHttpClientProvider httpClientProvider, IRequestPreprocessorV2 requestPreprocessor, IResponseProcessorV2 responseProcessor)
            : base(httpClientProvider, requestPreprocessor, responseProcessor)
        {
        }

        public Task<List<GymData>> GetAllGymsAsync()
            => GetAllGymsAsync(CancellationToken.None);

        /// <summary>
        /// No query and no body. The result is read as a list of GymData, and the overload without
        /// a token passes CancellationToken.None.
        /// </summary>
        public Task<List<GymData>> GetAllGymsAsync(CancellationToken cancellationToken)
            => SendAsync<List<GymData>>(HttpMethod.Get, "api/v2/gyms", null, cancellationToken);
    }
}
