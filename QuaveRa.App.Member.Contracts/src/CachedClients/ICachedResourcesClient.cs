/*
 * Extends the resources client with a single call that drops its cached data.
 */
using System.Threading.Tasks;
using QuaveRa.Training.Api.Client.Gateway.Clients;

namespace QuaveRa.App.Member.Contracts.CachedClients
{
    public interface ICachedResourcesClient : IResourcesClient
    {
        Task InvalidateAsync();
    }
}
