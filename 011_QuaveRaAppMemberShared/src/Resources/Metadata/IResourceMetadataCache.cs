using QuaveRa.Training.Api.Gateway;

namespace QuaveRa.App.Member.Shared.Resources.Metadata
{
    public interface IResourceMetadataCache
    {
        /// <summary>
        /// Holds the resource metadata between uses; the setter lets the service replace it.
        /// </summary>
        ResourceMetadataData Metadata { get; set; }
    }
}
