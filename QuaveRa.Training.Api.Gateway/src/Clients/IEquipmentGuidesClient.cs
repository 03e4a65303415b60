/*
 * Contract for reading equipment categories, with optional cancellation.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.Training.Api.Gateway.Clients
{
    public interface IEquipmentGuidesClient
    {
        /// <summary>
        /// EquipmentGuidesClient implements this overload by passing CancellationToken.None.
        /// </summary>
        Task<List<EquipmentCategory>> GetEquipmentGuidesAsync();

        Task<List<EquipmentCategory>> GetEquipmentGuidesAsync(CancellationToken cancellationToken);
    }
}
