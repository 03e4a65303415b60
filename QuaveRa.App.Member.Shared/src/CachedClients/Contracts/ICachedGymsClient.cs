/*
 * Returns all gyms as a list, or one gym's details by integer id, each with an optional
 * cancellation token.
 */
using System.Collections.Generic;
using QuaveRa.App.Member.Shared.AppModels.Gyms;
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.CachedClients.Contracts
{
    public interface ICachedGymsClient
    {
        Task<List<Gym>> GetAllGymsAsync(CancellationToken? cancellationToken = default);
        Task<Gym> GetGymDetailsAsync(int gymId, CancellationToken? cancellationToken = default);
    }
}
