using QuaveRa.App.Member.Shared.Clients.Contracts;

namespace QuaveRa.App.Member.Shared.CachedClients.Contracts
{
    /// <summary>
    /// The URL map from the customer API (v2), answered from the cache where it can be.
    /// </summary>
    public interface ICachedUrlV2Client : IUrlClient
    {
    }
}
