/*
 * Exposes a single IUrlClient through a read-only property.
 */
using QuaveRa.App.Member.Shared.Clients.Contracts;

namespace QuaveRa.App.Member.Shared.Factories
{
    public interface IUrlClientFactory
    {
        IUrlClient UrlClient { get; }
    }
}
