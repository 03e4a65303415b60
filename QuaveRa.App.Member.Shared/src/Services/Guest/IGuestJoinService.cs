/*
 * Guest join flow built on one GuestData input: check whether the member exists, create the
 * member, and list available gyms as GymDistanceData.
 */
using QuaveRa.Api.Contracts.V2;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Models.Guest;

namespace QuaveRa.App.Member.Shared.Services.Guest
{
    public interface IGuestJoinService
    {
        Task<GuestJoinResult> CheckMemberExists(GuestData data);

        Task<GuestJoinResult> CreateMember(GuestData data);

        Task<List<GymDistanceData>> GetAvailableGyms(GuestData data);
    }
}
