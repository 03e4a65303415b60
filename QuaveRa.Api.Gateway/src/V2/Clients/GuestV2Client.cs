/*
 * Wraps the customer API v2 guest routes for validating guest details, creating a guest, deleting
 * the guest and listing gyms by distance from a postcode. Validating and creating each post a
 * request object as the body. All routes are relative and pass through SendAsync with the injected
 * v2 preprocessor and response processor. Every method has a twin without a token that passes
 * CancellationToken.None.
 */
namespace QuaveRa.Api.Gateway.V2.Clients
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using QuaveRa.Api.Contracts.Interfaces;
    using QuaveRa.Api.Contracts.V2;

    /// <summary>
    /// Guest sign-up: validate the details, find gyms near a postcode, create and delete the guest.
    /// </summary>
    public class GuestV2Client : V2ClientBase, IGuestV2Client
    {
        public GuestV2Client(IHttpClientProvider httpClientProvider, IRequestPreprocessorV2 requestPreprocessor, IResponseProcessorV2 responseProcessor)
            : base(httpClientProvider, requestPreprocessor, responseProcessor)
        {
        }

        public Task<ValidateGuestActionResult> ValidateGuestDataAsync(ValidateGuestRequestData validateGuestRequestData)
            => ValidateGuestDataAsync(validateGuestRequestData, CancellationToken.None);

        /// <summary>
        /// Validation and creation use different routes and request types: guest/validate and the
        /// bare guest route. This client does not call one before the other, so any order is up to
        /// the caller.
        /// </summary>
        public Task<ValidateGuestActionResult> ValidateGuestDataAsync(ValidateGuestRequestData validateGuestRequestData, CancellationToken cancellationToken)
            => SendAsync<ValidateGuestActionResult>(HttpMethod.Post, "api/v2/guest/validate", validateGuestRequestData, cancellationToken);

        public Task<CreateGuestActionResult> CreateGuestDataAsync(CreateGuestRequestData createGuestRequestData)
            => CreateGuestDataAsync(createGuestRequestData, CancellationToken.None);

        public Task<CreateGuestActionResult> CreateGuestDataAsync(CreateGuestRequestData createGuestRequestData, CancellationToken cancellationToken)
            => SendAsync<CreateGuestActionResult>(HttpMethod.Post, "api/v2/guest", createGuestRequestData, cancellationToken);

        public Task<DeleteGuestRequestActionResult> DeleteGuestRequestAsync()
            => DeleteGuestRequestAsync(CancellationToken.None);

        /// <summary>
        /// The DELETE names no guest in its route, query or body, so nothing in this client picks
        /// which guest it removes.
        /// </summary>
        public Task<DeleteGuestRequestActionResult> DeleteGuestRequestAsync(CancellationToken cancellationToken)
            => SendAsync<DeleteGuestRequestActionResult>(HttpMethod.Delete, "api/v2/guest", null, cancellationToken);

        public Task<List<GymDistanceData>> GetGymsByDistanceFromPostcodeAsync(string postcode, string hash)
            => GetGymsByDistanceFromPostcodeAsync(postcode, hash, CancellationToken.None);

        /// <summary>
        /// Two query pairs are built, postcode and then hash, and both strings are passed as given.
        /// </summary>
        public Task<List<GymDistanceData>> GetGymsByDistanceFromPostcodeAsync(string postcode, string hash, CancellationToken cancellationToken)
            => SendAsync<List<GymDistanceData>>(HttpMethod.Get, WithQuery("api/v2/guest/gyms", ("postcode", postcode), ("hash", hash)), null, cancellationToken);
    }
}
