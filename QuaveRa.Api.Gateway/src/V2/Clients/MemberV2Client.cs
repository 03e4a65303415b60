/*
 * Maps the customer API v2 member routes onto typed calls: details, privileges, a temporary QR
 * code, the buddy allowance, clearing the member cache and reporting the app version. None of them
 * takes a member id. Each route is relative and is sent through SendAsync with the injected v2
 * preprocessor and response processor. Every method has an overload without a token that passes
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
    /// The signed-in member: details, privileges, entry QR code, app version and buddy allowance.
    /// </summary>
    public class MemberV2Client : V2ClientBase, IMemberV2Client
    {
        public MemberV2Client(IHttpClientProvider httpClientProvider, IRequestPreprocessorV2 requestPreprocessor, IResponseProcessorV2 responseProcessor)
            : base(httpClientProvider, requestPreprocessor, responseProcessor)
        {
        }

        public Task<MemberData> GetMemberDetailsAsync()
            => GetMemberDetailsAsync(CancellationToken.None);

        public Task<MemberData> GetMemberDetailsAsync(CancellationToken cancellationToken)
            => SendAsync<MemberData>(HttpMethod.Get, "api/v2/member", null, cancellationToken);

        public Task<List<PrivilegeData>> GetPrivilegesAsync()
            => GetPrivilegesAsync(CancellationToken.None);

        public Task<List<PrivilegeData>> GetPrivilegesAsync(CancellationToken cancellationToken)
            => SendAsync<List<PrivilegeData>>(HttpMethod.Get, "api/v2/member/privileges", null, cancellationToken);

        public Task<TemporaryQrCodeData> GetQrAccessCodeAsync()
            => GetQrAccessCodeAsync(CancellationToken.None);

        /// <summary>
        /// Each call asks the route again, because this client keeps no fields and so holds no copy
        /// of the QR code data between calls.
        /// </summary>
        public Task<TemporaryQrCodeData> GetQrAccessCodeAsync(CancellationToken cancellationToken)
            => SendAsync<TemporaryQrCodeData>(HttpMethod.Get, "api/v2/member/qrCode", null, cancellationToken);

        public Task<DeleteMemberCacheActionResult> DeleteMemberCacheAsync()
            => DeleteMemberCacheAsync(CancellationToken.None);

        /// <summary>
        /// A DELETE with no body, whose outcome comes back as DeleteMemberCacheActionResult.
        /// </summary>
        public Task<DeleteMemberCacheActionResult> DeleteMemberCacheAsync(CancellationToken cancellationToken)
            => SendAsync<DeleteMemberCacheActionResult>(HttpMethod.Delete, "api/v2/member/cache", null, cancellationToken);

        public Task<ReportAppVersionActionResult> ReportAppVersionAsync(AppVersionRequestData appVersionRequestData)
            => ReportAppVersionAsync(appVersionRequestData, CancellationToken.None);

        /// <summary>
        /// This is the only member call with a body: the app version goes in a POST as
        /// AppVersionRequestData. The v1 metrics client, by contrast, puts a version number in the
        /// query.
        /// </summary>
        public Task<ReportAppVersionActionResult> ReportAppVersionAsync(AppVersionRequestData appVersionRequestData, CancellationToken cancellationToken)
            => SendAsync<ReportAppVersionActionResult>(HttpMethod.Post, "api/v2/member/appVersion", appVersionRequestData, cancellationToken);

        public Task<BuddyAllowanceResponse> GetMemberBuddyAllowanceAsync()
            => GetMemberBuddyAllowanceAsync(CancellationToken.None);

        /// <summary>
        /// The result type is BuddyAllowanceResponse, not a Data type like the other reads here.
        /// </summary>
        public Task<BuddyAllowanceResponse> GetMemberBuddyAllowanceAsync(CancellationToken cancellationToken)
            => SendAsync<BuddyAllowanceResponse>(HttpMethod.Get, "api/v2/member/buddyAllowance", null, cancellationToken);
    }
}
