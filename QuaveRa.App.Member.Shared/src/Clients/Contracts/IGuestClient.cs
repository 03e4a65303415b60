/*
 * Guest flows: create or delete guest data, validate a person's details, and list gyms with
 * distances from a postcode. None of these calls takes a cancellation token.
 */
using System.Collections.Generic;
using QuaveRa.App.Member.Shared.AppModels.Guest;
using QuaveRa.App.Member.Shared.AppModels.Member;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Clients.Contracts
{
    public interface IGuestClient
    {
        Task<CreateGuestResult> CreateGuestDataAsync(Guest guest);
        Task<DeleteGuestResult> DeleteGuestAsync();
        Task<ValidateGuestResult> ValidateGuestDataAsync(Person personData);
        Task<IList<GymDistance>> GetGymsByDistanceFromPostcodeAsync(string postcode);
    }
}
