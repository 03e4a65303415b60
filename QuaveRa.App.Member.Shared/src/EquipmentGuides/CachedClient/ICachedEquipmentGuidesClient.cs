/*
 * Fetches the equipment guides as a single Equipment model, with an optional nullable cancellation
 * token.
 */
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.EquipmentGuides.Models;

namespace QuaveRa.App.Member.Shared.EquipmentGuides.CachedClient
{
    public interface ICachedEquipmentGuidesClient
    {
        Task<Equipment> GetEquipmentGuidesAsync(
            CancellationToken? cancellationToken = null);
    }
}
