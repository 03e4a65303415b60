/*
 * Fetches resource metadata through the cached resources client and stores it in the shared
 * metadata cache. Metadata reads straight from that cache, so it holds nothing until
 * InitializeResourceMetadata has completed.
 */
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.CachedClients;
using QuaveRa.Training.Api.Gateway;
using QuaveRa.Training.Api.Client.Contracts;

namespace QuaveRa.App.Member.Shared.Resources.Metadata
{
    public class ResourceMetadataService : IResourceMetadataService
    {
        private readonly ICachedResourcesClient _resourcesClient;
        private readonly IResourceMetadataCache _metadataCache;

        public ResourceMetadataData Metadata => _metadataCache.Metadata;

        public ResourceMetadataService(ICachedResourcesClient resourcesClient, IResourceMetadataCache metadataCache)
        {
            _resourcesClient = resourcesClient;
            _metadataCache = metadataCache;
        }

        public async Task InitializeResourceMetadata()
        {
            // CancellationToken.None means the caller cannot cancel this fetch.
            _metadataCache.Metadata = await _resourcesClient.MetadataAsync(CancellationToken.None);
        }
    }
}
