/*
 * Fetches one resource metadata document with a bodiless GET to the resources metadata route; the
 * overload without a token forwards CancellationToken.None, and the other relies on the base
 * SendAsync, which deserializes a 200 answer and returns null on a 204 or an empty 200.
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
    /// The resources metadata: class categories and types, plan types and onboarding content.
    /// </summary>
    public class ResourcesClient : TrainingClientBase, IResourcesClient
    {
        public ResourcesClient(IHttpClientProvider httpClientProvider, IRequestPreprocessor requestPreprocessor, IResponseProcessor responseProcessor)
            : base(httpClientProvider, requestPreprocessor, responseProcessor)
        {
        }

        public Task<ResourceMetadataData> MetadataAsync()
            => MetadataAsync(CancellationToken.None);

        public Task<ResourceMetadataData> MetadataAsync(CancellationToken cancellationToken)
            => SendAsync<ResourceMetadataData>(HttpMethod.Get, Route(WellKnownRoutes.Resources.Metadata), null, cancellationToken);
    }
}
