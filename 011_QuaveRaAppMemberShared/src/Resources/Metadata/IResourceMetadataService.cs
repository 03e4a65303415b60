using System.Threading.Tasks;
using QuaveRa.Training.Api.Gateway;

namespace QuaveRa.App.Member.Shared.Resources.Metadata
{
    public interface IResourceMetadataService
    {
        ResourceMetadataData Metadata { get; }
        /// <summary>
        /// Call before reading Metadata, since it loads the metadata that property returns.
        /// </summary>
        Task InitializeResourceMetadata();
    }
}
