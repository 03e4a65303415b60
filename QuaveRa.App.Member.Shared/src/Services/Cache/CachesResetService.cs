/*
 * Resets the member's cached account data in two phases, then optionally broadcasts a Prism event.
 * The clear phase wipes the in-memory cache and the membership, options, member, privileges and
 * buddies caches while the remote member cache is deleted alongside. The repopulate phase starts
 * only after both finish, then reloads the same data. The reset event, resolved once in the
 * constructor, is published last so subscribers read refreshed data.
 */
using Prism.Events;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Helpers.FireAndForget;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using System;
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Services.Cache
{
    public class CachesResetService : ICachesResetService
    {
        private readonly ICachedMemberClient _memberClient;
        private readonly ICachedMembershipClient _membershipClient;
        private readonly IFireAndForgetStatusHelper _fireAndForgetStatusHelper;
        private readonly MemberAccountDetailsResetEvent _memberAccountDetailsResetEvent;
        private readonly IMemoryCacheAssistant _memoryCacheAssistant;
        private readonly IFeatureSwitchProvider _featureSwitchProvider;
        private readonly ICachedBuddiesClient _buddiesClient;

        public CachesResetService(ICachedMemberClient memberClient,
            ICachedBuddiesClient buddiesClient,
            ICachedMembershipClient membershipClient,
            IEventAggregator eventAggregator,
            IFireAndForgetStatusHelper fireAndForgetStatusHelper,
            IMemoryCacheAssistant memoryCacheAssistant,
            IFeatureSwitchProvider featureSwitchProvider)
        {
            _buddiesClient = buddiesClient;
            _memberClient = memberClient;
            _membershipClient = membershipClient;
            _fireAndForgetStatusHelper = fireAndForgetStatusHelper;
            _memoryCacheAssistant = memoryCacheAssistant;
            _featureSwitchProvider = featureSwitchProvider;
            _memberAccountDetailsResetEvent = eventAggregator.GetEvent<MemberAccountDetailsResetEvent>();
        }
        
        /// <summary>
        /// The method returns true whenever it reaches the end; there is no path that returns
        /// false.
        /// </summary>
        public async Task<bool> ResetMemberAccountDetailsCachesAsync(bool shouldPublishMemberAccountDetailsResetEvent = true)
        {
            // Clear caches
            var clearLocalCachesTask = Task.Run(ClearLocalCachesAsync);
            var clearRemoteMemberCacheTask = Task.Run(() => _memberClient.DeleteMemberCacheAsync());
            // The clear phase has to finish before repopulating starts, or the reloads could read
            // entries that have not been cleared yet.
            await _fireAndForgetStatusHelper.WhenAll(clearLocalCachesTask, clearRemoteMemberCacheTask);

            // Repopulate caches
            await _fireAndForgetStatusHelper.WhenAll(Task.Run(RepopulateLocalCachesAsync));

            if (shouldPublishMemberAccountDetailsResetEvent)
            {
                _memberAccountDetailsResetEvent.Publish();
            }

            return true;
        }

        /// <summary>
        /// The invalidations run one after another, in the order listed.
        /// </summary>
        private async Task ClearLocalCachesAsync()
        {
            await _memoryCacheAssistant.InvalidateAsync();
            await _membershipClient.InvalidateMembershipAsync();
            await _membershipClient.InvalidateMembershipOptionsAsync();
            await _memberClient.InvalidateMemberDetailsAsync();
            await _memberClient.InvalidateMemberPrivilegesAsync();
            await _buddiesClient.InvalidateMemberBuddiesAsync();
        }

        /// <summary>
        /// The four reads start together without waiting for each other. Buddies load only when a
        /// BringABuddy switch is on and the options include BuddyCanCreate or BuddyCan. Otherwise
        /// buddiesTask stays an already completed task, so WhenAll still receives five tasks.
        /// Awaiting the options task early for that check is harmless when WhenAll awaits it again.
        /// </summary>
        private async Task RepopulateLocalCachesAsync()
        {
            var membershipOptionsTask = _membershipClient.GetMembershipOptionsAsync();
            var membershipTask = _membershipClient.GetMembershipDetailsAsync();
            var memberDetailsTask = _memberClient.GetMemberDetailsAsync();
            var memberPrivilegesTask = _memberClient.GetPrivilegesAsync();
            var buddiesTask = Task.CompletedTask;
            if (_featureSwitchProvider.BringABuddy.IsAnySwitchEnabled)
            {
                var options = await membershipOptionsTask;
                if (options.Any(o => (o.Option == Api.Contracts.V2.MembershipOptionType.BuddyCanCreate) || (o.Option == Api.Contracts.V2.MembershipOptionType.BuddyCan)))
                    buddiesTask = _buddiesClient.GetMemberBuddiesAsync();
            }
            await _fireAndForgetStatusHelper.WhenAll(membershipOptionsTask, membershipTask, memberDetailsTask, memberPrivilegesTask, buddiesTask);
        }
    }
}
