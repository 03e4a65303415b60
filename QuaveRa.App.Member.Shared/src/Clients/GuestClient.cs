/*
 * Each guest call follows the same steps. It maps the app model to a gateway request contract,
 * runs the gateway call inside the tracking assistant under the method's name, then maps the
 * response back to an app result type. The constructor labels the assistant with the API name
 * before any call can run. No call here can be cancelled, because each one passes
 * CancellationToken.None. The postcode lookup also sends a hash of the postcode joined with the
 * salt phrase.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.Api.Gateway.V2.Clients;
using QuaveRa.App.Member.Shared.AppModels.Guest;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.Assistants;
using QuaveRa.App.Member.Shared.Clients.Contracts;
using QuaveRa.App.Member.Shared.Providers;
using QuaveRa.Common.Contracts;

namespace QuaveRa.App.Member.Shared.Clients
{
    /// <summary>
    /// Guest sign-up calls over the guest gateway client, mapped to and from the app models;
    /// nothing is cached.
    /// </summary>
    public sealed class GuestClient : IGuestClient
    {
        private const string ApiName = "CAPI";

        private readonly IGuestV2Client _guestV2Client;
        private readonly ITrackingAssistant _trackingAssistant;
        private readonly IMD5HashProvider _hashProvider;
        private readonly IMapper _mapper;

        public GuestClient(IGuestV2Client guestV2Client, ITrackingAssistant trackingAssistant, IMD5HashProvider hashProvider, IMapper mapper)
        {
            _guestV2Client = guestV2Client;
            _trackingAssistant = trackingAssistant;
            _hashProvider = hashProvider;
            _mapper = mapper;
            // The label applies to every call tracked later through this assistant instance.
            _trackingAssistant.ApiName = ApiName;
        }

        public async Task<CreateGuestResult> CreateGuestDataAsync(Guest guest)
        {
            var request = _mapper.Map<CreateGuestRequestData>(guest);
            // The response is mapped only after the gateway call completes, so the caller gets an
            // app model and never the gateway contract.
            var result = await _trackingAssistant.Track(async () => await _guestV2Client.CreateGuestDataAsync(request, CancellationToken.None),
                nameof(CreateGuestDataAsync));

            return _mapper.Map<CreateGuestResult>(result);
        }

        public async Task<DeleteGuestResult> DeleteGuestAsync()
        {
            // The gateway call takes nothing but the token, so this client passes no guest
            // identity of its own.
            var result = await _trackingAssistant.Track(async () => await _guestV2Client.DeleteGuestRequestAsync(CancellationToken.None),
                nameof(DeleteGuestAsync));

            return _mapper.Map<DeleteGuestResult>(result);
        }

        public async Task<ValidateGuestResult> ValidateGuestDataAsync(Person personData)
        {
            var request = _mapper.Map<ValidateGuestRequestData>(personData);
            var result = await _trackingAssistant.Track(async () => await _guestV2Client.ValidateGuestDataAsync(request, CancellationToken.None),
                nameof(ValidateGuestDataAsync));

            return _mapper.Map<ValidateGuestResult>(result);
        }

        public async Task<IList<GymDistance>> GetGymsByDistanceFromPostcodeAsync(string postcode)
        {
            // The guest API checks the postcode against its hash with the shared salt phrase.
            var hash = _hashProvider.GetHash(postcode + GuestApiConstants.GuestApiSaltPhrase);
            var result = await _trackingAssistant.Track(async () => await _guestV2Client.GetGymsByDistanceFromPostcodeAsync(postcode, hash, CancellationToken.None),
                nameof(GetGymsByDistanceFromPostcodeAsync));

            // Nothing here sorts or filters the list, so it keeps whatever order the gateway
            // returned.
            return _mapper.Map<IList<GymDistance>>(result);
        }
    }
}
