namespace QuaveRa.Training.Api.Gateway.Clients
{
    /// <summary>
    /// The resources metadata call under this gateway's name; it is the client gateway's
    /// IResourcesClient (MetadataAsync).
    /// </summary>
    public interface IResourcesClient : QuaveRa.Training.Api.Client.Gateway.Clients.IResourcesClient
    {
    }
}
