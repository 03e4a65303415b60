using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveRa.Training.Api.Gateway;
using QuaveRa.Training.Api.Gateway.Clients;

namespace QuaveRa.App.Member.Shared.CachedClients
{
    /// <summary>
    /// The body parts client, answered from the cache where it can be; the short forms are the
    /// ones the app's services call.
    /// </summary>
    public interface ICachedBodyPartsClient : IBodyPartsClient
    {
        Task<BodyPartWorkoutsData> GetAllForBodyPartAsync(string bodyPartId) => GetWorkoutsByBodyPartAsync(bodyPartId);

        /// <summary>
        /// Every workout the member completed, with no date bounds.
        /// </summary>
        Task<List<MemberCompletedIndividualWorkoutData>> GetMemberCompletedIndividualWorkoutsAsync() => GetMemberCompletedIndividualWorkoutsAsync(null, null);
    }
}
