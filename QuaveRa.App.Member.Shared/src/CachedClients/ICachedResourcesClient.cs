/*
 * Extends the training gateway's resources client with one InvalidateAsync call for its cached
 * data.
 */
using QuaveRa.App.Member.Shared.EquipmentGuides.Models;
using QuaveRa.Training.Api.Gateway.Clients;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.CachedClients
{
    public interface ICachedResourcesClient : IResourcesClient
    {
        Task InvalidateAsync();
    }
}
