/*
 * Holds the resource metadata last stored by ResourceMetadataService, unset until assigned.
 */
using QuaveRa.Training.Api.Gateway;
using QuaveRa.Training.Api.Client.Contracts;

namespace QuaveRa.App.Member.Shared.Resources.Metadata
{
    public class ResourceMetadataCache : IResourceMetadataCache
    {
        public ResourceMetadataData Metadata { get; set; }
    }
}
