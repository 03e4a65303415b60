/*
 * Exposes ResourceMetadataData read-only alongside an asynchronous InitializeResourceMetadata call
 * that callers await.
 */
using System.Threading.Tasks;
using QuaveRa.Training.Api.Gateway;
using QuaveRa.Training.Api.Client.Contracts;

namespace QuaveRa.App.Member.Shared.Resources.Metadata
{
    public interface IResourceMetadataService
    {
        ResourceMetadataData Metadata { get; }
        Task InitializeResourceMetadata();
    }
}
