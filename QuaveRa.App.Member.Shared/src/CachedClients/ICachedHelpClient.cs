using QuaveRa.Api.Gateway.V1.Clients;

namespace QuaveRa.App.Member.Shared.CachedClients
{
    /// <summary>
    /// The help client (live chat details), answered from the cache where it can be.
    /// </summary>
    public interface ICachedHelpClient : IHelpClient
    {
    }
}
