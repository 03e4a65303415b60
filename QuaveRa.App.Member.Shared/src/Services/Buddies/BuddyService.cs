/*
 * Backs the member's buddy feature: permission checks, reading the current buddy, sharing an
 * invite, removing a buddy and reading the buddy allowance. Permissions come from cached
 * membership options and buddies from the cached buddies client. Removing a buddy deletes it and
 * then invalidates both caches, so later permission checks and GetCurrentBuddy reload. User-facing
 * text comes from a BuddyServiceText supplied by the caller.
 */
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.ErrorHandlers.Api.Exceptions;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Helpers.FireAndForget;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.App.Member.Shared.Text;
using QuaveRa.Api.Gateway.V2.Clients;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Services.Buddies
{
    public class BuddyService : IBuddyService
    {
        private readonly IShareLauncherService _shareLauncherService;
        private readonly ICachedBuddiesClient _buddiesClient;
        private readonly ICachedMemberClient _cachedMemberClient;
        private readonly IMemberV2Client _memberV2Client;
        private readonly ICachedMembershipClient _membershipClient;
        private readonly IFireAndForgetStatusHelper _fireAndForgetStatusHelper;
        private readonly IAppConfiguration _appConfiguration;

        public BuddyService(
            IShareLauncherService shareLauncherService,
            ICachedMemberClient cachedMemberClient,
            IMemberV2Client memberV2Client,
            ICachedBuddiesClient buddiesClient,
            ICachedMembershipClient membershipClient,
            IFireAndForgetStatusHelper fireAndForgetStatusHelper,
            IAppConfiguration appConfiguration)
        {
            _shareLauncherService = shareLauncherService;
            _cachedMemberClient = cachedMemberClient;
            _memberV2Client = memberV2Client;
            _buddiesClient = buddiesClient;
            _membershipClient = membershipClient;
            _fireAndForgetStatusHelper = fireAndForgetStatusHelper;
            _appConfiguration = appConfiguration;
        }

        /// <summary>
        /// Permission to invite depends on the BuddyCanCreate option. A null options list counts as
        /// no permission.
        /// </summary>
        public async Task<bool> CanMemberInviteBuddy()
        {
            var currentMemberOptions = await _membershipClient.GetMembershipOptionsAsync();
            return currentMemberOptions?.Any(option => option.Option == MembershipOptionType.BuddyCanCreate) ?? false;
        }

        /// <summary>
        /// Permission to remove depends on the BuddyCan option, with the same null handling as
        /// CanMemberInviteBuddy.
        /// </summary>
        public async Task<bool> CanMemberRemoveBuddy()
        {
            var currentMemberOptions = await _membershipClient.GetMembershipOptionsAsync();
            return currentMemberOptions?.Any(option => option.Option == MembershipOptionType.BuddyCan) ?? false;
        }

        /// <summary>
        /// Only the first buddy is returned. The result is null when the client returns null or an
        /// empty list.
        /// </summary>
        public async Task<AppModels.Buddies.Buddy> GetCurrentBuddy()
        {
            var buddies = await _buddiesClient.GetMemberBuddiesAsync();
            return buddies?.FirstOrDefault();
        }

        /// <summary>
        /// BuddyNameFormat gets the first name as {0} and the last name as {1}. A null buddy gives
        /// UnknownBuddyName instead.
        /// </summary>
        public string FormatCurrentBuddyName(AppModels.Buddies.Buddy currentBuddy, BuddyServiceText text)
        {
            return currentBuddy != null
                ? string.Format(
                    text.BuddyNameFormat,
                    currentBuddy.FirstName,
                    currentBuddy.LastName)
                : text.UnknownBuddyName;
        }

        /// <summary>
        /// The share link and member details load in parallel. The share sheet opens only if both
        /// results are non-null; otherwise the method does nothing. The body format gets the home
        /// gym name as {0} and the share URL as {1}.
        /// </summary>
        public async Task Invite(string fromPage, BuddyServiceText text)
        {
            var shareUrlData = Task.Run(() => _buddiesClient.GetBuddyShareLinkAsync());
            var currentMember = Task.Run(() => _cachedMemberClient.GetMemberDetailsAsync());

            await _fireAndForgetStatusHelper.WhenAll(currentMember, shareUrlData);

            if (currentMember.Result != null && shareUrlData.Result != null)
            {
                var shareTitle = text.InviteBuddyShareTitle;
                var shareMessage = string.Format(
                    text.InviteBuddyShareBodyFormat,
                    currentMember.Result.HomeGym.Name,
                    shareUrlData.Result.Url);
                _shareLauncherService.LaunchShare(shareTitle, shareMessage);
            }
        }

        /// <summary>
        /// The delete runs first, and only then are the caches invalidated, so a reload cannot pick
        /// up the buddy being removed.
        /// </summary>
        public async Task Remove(string buddyId)
        {
            await _buddiesClient.DeleteBuddyAsync(buddyId);
            await InvalidateBuddyCaches();
        }

        /// <summary>
        /// A ForbiddenException becomes an empty allowance with no buddy data and a restriction of
        /// zero occurrences. Any other exception propagates to the caller.
        /// </summary>
        public async Task<BuddyAllowanceResponse> GetMemberBuddyAllowanceAsync()
        {
            try
            {
               return await _memberV2Client.GetMemberBuddyAllowanceAsync(CancellationToken.None);
            }
            catch (ForbiddenException)
            {
                return new BuddyAllowanceResponse
                {
                    BuddyData = new List<BuddyData2>(0),
                    FrequencyRestriction = new FrequencyRestriction
                    {
                        Count = 0,
                        Occurrence = 0,
                        Unit = FrequencyRestrictionUnit.Occurrences,
                    }
                };
            }
        }

        /// <summary>
        /// Membership options are cleared along with buddies because the CanMemberInviteBuddy and
        /// CanMemberRemoveBuddy checks read them.
        /// </summary>
        private async Task InvalidateBuddyCaches()
        {
            await _membershipClient.InvalidateMembershipOptionsAsync();
            await _buddiesClient.InvalidateMemberBuddiesAsync();
        }

        /// <summary>
        /// A null restriction, and any unit other than Month or Occurrences, gives false.
        /// </summary>
        public bool IsUnlimitedBuddyAllowance(FrequencyRestriction restriction)
        {
            if (restriction == null)
                return false;

            switch (restriction.Unit)
            {
                case FrequencyRestrictionUnit.Month:
                    // For example, Count 2 per month counts as unlimited and Count 1 does not.
                    return restriction.Count > 1;
                case FrequencyRestrictionUnit.Occurrences:
                    // The count must be strictly greater than the configured Buddies.Unlimited
                    // threshold; a count equal to it is not unlimited.
                    return restriction.Count > _appConfiguration.Buddies.Unlimited;
                default:
                    return false;
            }
        }
    }
}
