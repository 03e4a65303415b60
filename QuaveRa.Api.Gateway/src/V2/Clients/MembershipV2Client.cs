/*
 * Wraps three customer API v2 membership routes: reading the membership, listing its options and
 * unfreezing it. MembershipData and MembershipOptionData come from QuaveRa.Api.Contracts.V2
 * through the namespace import. Each call goes through SendAsync with the injected v2 preprocessor
 * and response processor, and each has a twin that passes CancellationToken.None.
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
    /// The member's membership, its options, and unfreezing it.
    /// </summary>
    public class MembershipV2Client : V2ClientBase, IMembershipV2Client
    {
        public MembershipV2Client(IHttpClientProvider httpClientProvider, IRequestPreprocessorV2 requestPreprocessor, IResponseProcessorV2 responseProcessor)
            : base(httpClientProvider, requestPreprocessor, responseProcessor)
        {
        }

        public Task<MembershipData> GetMembershipDetailsAsync()
            => GetMembershipDetailsAsync(CancellationToken.None);

        public Task<MembershipData> GetMembershipDetailsAsync(CancellationToken cancellationToken)
            => SendAsync<MembershipData>(HttpMethod.Get, "api/v2/membership", null, cancellationToken);

        public Task<List<MembershipOptionData>> GetMembershipOptionsAsync()
            => GetMembershipOptionsAsync(CancellationToken.None);

        public Task<List<MembershipOptionData>> GetMembershipOptionsAsync(CancellationToken cancellationToken)
            => SendAsync<List<MembershipOptionData>>(HttpMethod.Get, "api/v2/membership/options", null, cancellationToken);

        public Task<UnfreezeActionResult> UnfreezeMembershipAsync()
            => UnfreezeMembershipAsync(CancellationToken.None);

        /// <summary>
        /// Unfreezing is a POST with a null body and no query, so the route alone says what to do.
        /// The outcome comes back as UnfreezeActionResult.
        /// </summary>
        public Task<UnfreezeActionResult> UnfreezeMembershipAsync(CancellationToken cancellationToken)
            => SendAsync<UnfreezeActionResult>(HttpMethod.Post, "api/v2/membership/unfreeze", null, cancellationToken);
    }
}
