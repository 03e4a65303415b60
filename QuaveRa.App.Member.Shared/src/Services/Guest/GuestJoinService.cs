/*
 * Sends the guest sign-up steps to the guest V2 gateway client. Each call is wrapped in the
 * tracking assistant under the calling method's name and runs with no cancellation.
 * CheckMemberExists and CreateMember both turn the response into a GuestJoinResult through
 * ToJoinResult. GetAvailableGyms sends the postcode with a hash of it before asking for nearby
 * gyms. Null guest data and null responses are replaced with empty defaults rather than raising.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.Api.Gateway.V2.Clients;
using QuaveRa.App.Member.Shared.Assistants;
using QuaveRa.App.Member.Shared.Models.Guest;
using QuaveRa.App.Member.Shared.Providers;
using QuaveRa.Common.Contracts;

namespace QuaveRa.App.Member.Shared.Services.Guest
{
    /// <summary>
    /// Runs the guest join steps against the guest gateway client with the same guest data:
    /// validation (does the member exist), the gyms near the guest's postcode and the creation.
    /// </summary>
    public class GuestJoinService : IGuestJoinService
    {
        private readonly IGuestV2Client _guestV2Client;
        private readonly ITrackingAssistant _trackingAssistant;
        private readonly IMD5HashProvider _hashProvider;

        public GuestJoinService(IGuestV2Client guestV2Client, ITrackingAssistant trackingAssistant, IMD5HashProvider hashProvider)
        {
            _guestV2Client = guestV2Client;
            _trackingAssistant = trackingAssistant;
            _hashProvider = hashProvider;
            // The API name is set on the given tracking assistant at construction, so the calls
            // this service tracks are reported under "CAPI".
            _trackingAssistant.ApiName = "CAPI";
        }

        public async Task<GuestJoinResult> CheckMemberExists(GuestData data)
        {
            // Null data or null personal details give an empty PersonData, so the request goes out
            // with null fields instead of the method throwing.
            var person = data?.PersonalDetails ?? new PersonData();
            var request = new ValidateGuestRequestData
            {
                FirstName = person.FirstName,
                LastName = person.LastName,
                DateOfBirth = person.DateOfBirth,
                ContactDetails = person.ContactDetails,
                Address = person.Address
            };

            var result = await _trackingAssistant.Track(async () => await _guestV2Client.ValidateGuestDataAsync(request, CancellationToken.None),
                nameof(CheckMemberExists));

            // With a null response, exists is false and the errors are empty, so ToJoinResult
            // reports Success = true.
            return ToJoinResult(result?.Exists ?? false, result?.ValidationErrors, null);
        }

        public async Task<GuestJoinResult> CreateMember(GuestData data)
        {
            // When data is null, PrimaryGymId falls back to 0 and the marketing consent falls back
            // to false.
            var request = new CreateGuestRequestData
            {
                PersonalDetails = data?.PersonalDetails,
                PrimaryGymId = data?.PrimaryGymId ?? 0,
                HasSubscribedToMarketingMessages = data?.HasSubscribedToMarketingMessages ?? false
            };

            var result = await _trackingAssistant.Track(async () => await _guestV2Client.CreateGuestDataAsync(request, CancellationToken.None),
                nameof(CreateMember));

            // Only the creation step carries the guest PIN; CheckMemberExists passes null.
            return ToJoinResult(result?.Exists ?? false, result?.ValidationErrors, result?.GuestPin);
        }

        public async Task<List<GymDistanceData>> GetAvailableGyms(GuestData data)
        {
            // With a null postcode, C# string concatenation treats it as empty, so only the salt
            // phrase is hashed.
            var postcode = data?.PersonalDetails?.Address?.Postcode;
            // The guest API checks the postcode against its hash with the shared salt phrase.
            var hash = _hashProvider.GetHash(postcode + GuestApiConstants.GuestApiSaltPhrase);

            var gyms = await _trackingAssistant.Track(async () => await _guestV2Client.GetGymsByDistanceFromPostcodeAsync(postcode, hash, CancellationToken.None),
                nameof(GetAvailableGyms));

            // A null gym list becomes an empty list, so callers can enumerate the result without a
            // check.
            return gyms ?? new List<GymDistanceData>();
        }

        /// <summary>
        /// A step succeeds when the member does not exist yet and no field failed validation.
        /// </summary>
        private static GuestJoinResult ToJoinResult(bool exists, List<FieldValidationErrorResponse> errors, string pin)
        {
            // Null errors become an empty list, so Errors is never null. For example, exists false
            // with one field error gives Success false and Exists false.
            errors = errors ?? new List<FieldValidationErrorResponse>();

            return new GuestJoinResult
            {
                Success = !exists && !errors.Any(),
                Exists = exists,
                Errors = errors,
                Pin = pin
            };
        }
    }
}
