/*
 * Holds one ResourceMetadataData value that callers can both read and replace.
 */
using QuaveRa.Training.Api.Gateway;
using QuaveRa.Training.Api.Client.Contracts;

namespace QuaveRa.App.Member.Shared.Resources.Metadata
{
    public interface IResourceMetadataCache
    {
        ResourceMetadataData Metadata { get; set; }
    }
}
