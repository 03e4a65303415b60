using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.AppModels.Membership;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.Cache.Old.Models;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Services.Caching;
using QuaveRa.App.Member.Shared.WellKnown;
using QuaveRa.App.Member.Shared.Assistants;
using QuaveRa.Api.Gateway.V2.Clients;

namespace QuaveRa.App.Member.Shared.CachedClients
{
    /// <summary>
    /// Wraps the membership gateway client so reads go through the in-memory cache and the unfreeze
    /// call goes through tracking; cache keys are the getter method names, which the invalidate
    /// methods rely on.
    /// </summary>
    public sealed class CachedMembershipClient : BaseCachedClient , ICachedMembershipClient
    {
        #region Private Members

        private readonly IMembershipV2Client _membershipV2Client;
        private readonly IDateProvider _dateProvider;
        private readonly ITrackingAssistant _trackingAssistant;
        private readonly ILocalCacheManager _localCacheManager;

        #endregion

        #region Protected Members

        /// <summary>
        /// Passed to the tracking assistant in the constructor, so every tracked call from this
        /// client is reported under this name.
        /// </summary>
        protected override string ApiName => "CAPI";

        #endregion

        #region Constructors

        /// <summary>
        ///     Class constructor.
        /// </summary>
        /// <param name="membershipV2Client">The proxy SDK client for managing membership.</param>
        /// <param name="trackingAssistant">The assistant used to track api calls.</param>
        /// <param name="dateProvider">The date provider.</param>
        /// <param name="localCacheManager">The local cache manager.</param>
        /// <param name="offlineCacheAssistant">
        ///     The offline cache assistant.
        /// </param>
        /// <param name="mapper">The mapper used to convert data.</param>
        public CachedMembershipClient(IMembershipV2Client membershipV2Client, ITrackingAssistant trackingAssistant, IDateProvider dateProvider, ILocalCacheManager localCacheManager, IOfflineCacheAssistant offlineCacheAssistant, IMapper mapper) :
            base(offlineCacheAssistant, mapper)
        {
            _membershipV2Client = membershipV2Client;
            _dateProvider = dateProvider;
            _trackingAssistant = trackingAssistant;
            _localCacheManager = localCacheManager;
            // The tracking assistant is injected, so setting its name here tags all later calls
            // from this client; a shared instance would keep whichever name was set last.
            _trackingAssistant.ApiName = ApiName;
        }

        #endregion

        #region ICachedMembershipClient Members

        /// <summary>
        ///     Gets the details of the members membership.
        /// </summary>
        /// <param name="cancellationToken">
        ///     The cancellation token to use.
        /// </param>
        public Task<Membership> GetMembershipDetailsAsync(CancellationToken? cancellationToken = null)
        {
            // Keyed by nameof(GetMembershipDetailsAsync); InvalidateMembershipAsync clears that
            // same key, so renaming the method keeps both in step, but a literal key here would
            // break invalidation.
            return GetMappedDataFromMemoryCache<MembershipData, Membership>(nameof(GetMembershipDetailsAsync),
                                                                            WellKnownCacheProfiles.Membership.GetMembershipDetails,
                                                                          async () => await _membershipV2Client.GetMembershipDetailsAsync(cancellationToken ?? CancellationToken.None),
                                                                          cachedData => cachedData.RefreshHasExpired(_dateProvider));
        }

        /// <summary>
        ///     Gets the friendly duration membership options.
        /// </summary>
        /// <param name="cancellationToken">
        ///     The cancellation token to use.
        /// </param>
        public Task<IList<MembershipOption>> GetMembershipOptionsAsync(CancellationToken? cancellationToken = null)
        {
            // Same pattern as the details call, keyed by this method's name so
            // InvalidateMembershipOptionsAsync can clear it.
            return GetMappedDataFromMemoryCache<IList<MembershipOptionData>, IList<MembershipOption>>(nameof(GetMembershipOptionsAsync),
                                                                                                      WellKnownCacheProfiles.Membership
                                                                                                                            .GetMembershipOptions,
                                                                                                    async () => await _membershipV2Client.GetMembershipOptionsAsync(cancellationToken ?? CancellationToken.None),
                                                                                                    cachedData => cachedData.RefreshHasExpired(_dateProvider));
        }

        /// <summary>
        ///     Unfreezes the members membership.
        /// </summary>
        /// <param name="cancellationToken">
        ///     The cancellation token to use.
        /// </param>
        public Task<UnfreezeActionResult> UnfreezeMembershipAsync(CancellationToken? cancellationToken = null)
        {
            // Not cached, because it changes server state; the false flag is passed to the
            // tracker, unlike the true used for the upgrade-message read in the messages client.
            return _trackingAssistant.Track(async () => await _membershipV2Client.UnfreezeMembershipAsync(cancellationToken ?? CancellationToken.None),
                                          nameof(UnfreezeMembershipAsync),
                                          false);
        }

        /// <summary>
        ///     Invalidates any cached values against the members membership.
        /// </summary>
        public async Task InvalidateMembershipAsync()
        {
            // Both the memory cache and the local cache are cleared so a later read cannot fall
            // back to an older stored copy.
            await OfflineCacheAssistant.InvalidateMemoryCacheAsync(nameof(GetMembershipDetailsAsync));
            await _localCacheManager.InvalidateAsync(nameof(GetMembershipDetailsAsync));
        }

        /// <summary>
        ///     Invalidates any cached values against the members membership options.
        /// </summary>
        public async Task InvalidateMembershipOptionsAsync()
        {
            // Same two-layer clearing as for membership details, using the options getter's key.
            await OfflineCacheAssistant.InvalidateMemoryCacheAsync(nameof(GetMembershipOptionsAsync));
            await _localCacheManager.InvalidateAsync(nameof(GetMembershipOptionsAsync));
        }

        #endregion
    }
}
