/*
 * Member data with caching: details, privileges and a temporary QR access code, plus deleting the
 * member cache, reporting the app version, and two parameterless invalidations for details and
 * privileges.
 */
using QuaveRa.App.Member.Shared.AppModels.Member;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.CachedClients.Contracts
{
    public interface ICachedMemberClient
    {
        Task<MemberDetails> GetMemberDetailsAsync(
            CancellationToken? cancellationToken = default);

        Task<List<Privilege>> GetPrivilegesAsync(
            CancellationToken? cancellationToken = default);

        Task<TemporaryQRCode> GetQrAccessCodeAsync(
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// Takes a cancellation token and returns no result, unlike the two Invalidate methods,
        /// which take no token.
        /// </summary>
        Task DeleteMemberCacheAsync(CancellationToken? cancellationToken = default);

        Task ReportAppVersionAsync(
            string version, 
            CancellationToken? cancellationToken = default);

        Task InvalidateMemberDetailsAsync();

        Task InvalidateMemberPrivilegesAsync();
    }
}
