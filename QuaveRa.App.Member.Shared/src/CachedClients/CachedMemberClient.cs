/*
 * Sits between callers and the member gateway client. The two reads go through the inherited cache
 * lookup with a profile and a fetch delegate, and their results are mapped to app models. The
 * other calls always reach the gateway inside the tracking assistant. The invalidate methods drop
 * the cached reads by the same nameof keys that the reads use. Every call turns a null
 * cancellation token into CancellationToken.None.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.Api.Gateway.V2.Clients;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.Assistants;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Services.Caching;
using QuaveRa.App.Member.Shared.WellKnown;

namespace QuaveRa.App.Member.Shared.CachedClients
{
    /// <summary>
    /// Wraps the member gateway client: details and privileges are cached under their method
    /// names (which the invalidate methods clear), the temporary QR code, the server-side cache
    /// delete and the app version report go straight to the API through tracking.
    /// </summary>
    public sealed class CachedMemberClient : BaseCachedClient, ICachedMemberClient
    {
        private readonly IMemberV2Client _memberV2Client;
        private readonly ITrackingAssistant _trackingAssistant;
        private readonly ILocalCacheManager _localCacheManager;

        /// <summary>
        /// The constructor also writes this value into the tracking assistant, so calls tracked by
        /// this client carry this name.
        /// </summary>
        protected override string ApiName => "CAPI";

        public CachedMemberClient(IMemberV2Client memberV2Client,
            ITrackingAssistant trackingAssistant,
            ILocalCacheManager localCacheManager,
            IOfflineCacheAssistant offlineCacheAssistant,
            IMapper mapper) : base(offlineCacheAssistant, mapper)
        {
            _memberV2Client = memberV2Client;
            _trackingAssistant = trackingAssistant;
            _localCacheManager = localCacheManager;
            _trackingAssistant.ApiName = ApiName;
        }

        /// <summary>
        /// The delegate is the only place the gateway is called; the MemberData it returns is
        /// mapped to MemberDetails.
        /// </summary>
        public Task<MemberDetails> GetMemberDetailsAsync(CancellationToken? cancellationToken = default)
        {
            return GetMappedDataFromCache<MemberData, MemberDetails>(nameof(GetMemberDetailsAsync),
                WellKnownCacheProfiles.Member.GetMemberDetails,
                async () => await _memberV2Client.GetMemberDetailsAsync(cancellationToken ?? CancellationToken.None));
        }

        public Task<List<Privilege>> GetPrivilegesAsync(CancellationToken? cancellationToken = default)
        {
            return GetMappedDataFromCache<List<PrivilegeData>, List<Privilege>>(nameof(GetPrivilegesAsync),
                WellKnownCacheProfiles.Member.GetPrivileges,
                async () => await _memberV2Client.GetPrivilegesAsync(cancellationToken ?? CancellationToken.None));
        }

        public async Task<TemporaryQRCode> GetQrAccessCodeAsync(CancellationToken? cancellationToken = default)
        {
            // Never cached: the code is only valid for a short time.
            var result = await _trackingAssistant.Track(async () => await _memberV2Client.GetQrAccessCodeAsync(cancellationToken ?? CancellationToken.None),
                nameof(GetQrAccessCodeAsync));

            // Each call fetches a fresh code and maps it into the app model; nothing here stores
            // it.
            return MapData<TemporaryQrCodeData, TemporaryQRCode>(result);
        }

        /// <summary>
        /// This only asks the server to drop its cache; the app's memory and local store entries
        /// are not touched here.
        /// </summary>
        public Task DeleteMemberCacheAsync(CancellationToken? cancellationToken = default)
        {
            return _trackingAssistant.Track(async () => await _memberV2Client.DeleteMemberCacheAsync(cancellationToken ?? CancellationToken.None),
                nameof(DeleteMemberCacheAsync));
        }

        public Task ReportAppVersionAsync(string version, CancellationToken? cancellationToken = default)
        {
            // The version string is wrapped in a request object and passed on unchanged, null
            // included.
            return _trackingAssistant.Track(async () => await _memberV2Client.ReportAppVersionAsync(new AppVersionRequestData { AppVersion = version },
                    cancellationToken ?? CancellationToken.None),
                nameof(ReportAppVersionAsync));
        }

        /// <summary>
        /// Both the memory entry and the local store entry are cleared under the read's key. The
        /// key must stay nameof(GetMemberDetailsAsync), or the read and the invalidation would use
        /// different keys.
        /// </summary>
        public async Task InvalidateMemberDetailsAsync()
        {
            await OfflineCacheAssistant.InvalidateMemoryCacheAsync(nameof(GetMemberDetailsAsync));
            await _localCacheManager.InvalidateAsync(nameof(GetMemberDetailsAsync));
        }

        /// <summary>
        /// The same two steps, memory first and then the local store, for the privileges list.
        /// </summary>
        public async Task InvalidateMemberPrivilegesAsync()
        {
            await OfflineCacheAssistant.InvalidateMemoryCacheAsync(nameof(GetPrivilegesAsync));
            await _localCacheManager.InvalidateAsync(nameof(GetPrivilegesAsync));
        }
    }
}
