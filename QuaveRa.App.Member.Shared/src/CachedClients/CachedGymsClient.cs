using AutoMapper;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.Api.Gateway.V1.Clients;
using QuaveRa.Api.Gateway.V2.Clients;
using QuaveRa.App.Member.Shared.AppModels.Gyms;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Cache.Old.Assistants;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Helpers.FireAndForget;
using QuaveRa.App.Member.Shared.WellKnown;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.CachedClients
{
    /// <summary>
    /// Cached gym lookups for the member. The home gym is merged in after the cached gym list is
    /// read, so it is present even if the cached list leaves it out.
    /// </summary>
    public sealed class CachedGymsClient : BaseCachedClient, ICachedGymsClient
    {
        private readonly IGymsV2Client _gymsClient;
		private readonly ICachedMemberClient _memberClient;
		private readonly IFireAndForgetStatusHelper _fireAndForgetStatusHelper;

		protected override string ApiName => "CAPI";

        public CachedGymsClient(
            IGymsV2Client gymsClient,
            IOfflineCacheAssistant offlineCacheAssistant,
            ICachedMemberClient memberClient,
            IFireAndForgetStatusHelper fireAndForgetStatusHelper,
            IMapper mapper)
        : base(offlineCacheAssistant, mapper)
        {
            _gymsClient = gymsClient;
			_memberClient = memberClient;
            _fireAndForgetStatusHelper = fireAndForgetStatusHelper;
        }

        /// <summary>
		/// Returns the gyms available to the member. Includes a list of gyms, site notices and the member's home gym
		/// </summary>
		/// <returns>The member allowed gyms.</returns>
		public async Task<List<Gym>> GetAllGymsAsync(CancellationToken? cancellationToken = null)
        {
            // Both the gym fetch and the member details fetch share this one token, so cancelling
            // stops both.
            var token = cancellationToken ?? CancellationToken.None;

			//Get the list of gyms
			var gymsTask = GetMappedDataFromCache<List<GymData>, List<Gym>>(
                GetCacheKey(nameof(GetAllGymsAsync)),
                WellKnownCacheProfiles
                    .Gym
                    .GetAllGyms,
                async () => await _gymsClient
                    .GetAllGymsAsync(token));

            //Get the member details
            var memberDetailsTask = _memberClient.GetMemberDetailsAsync(token);

			//Run both tasks in paralell
            await FireAndForgetExtension.WhenAll(_fireAndForgetStatusHelper,
                                                 gymsTask,
                                                 memberDetailsTask);

			//If the member's home gym is not in the list of gyms, add it to the top of the list returned
			if (gymsTask.Result != null &&
                memberDetailsTask.Result != null &&
                gymsTask.Result.All(g => g.Id != memberDetailsTask.Result.HomeGym.Id))
            {
                // Only reached when both results are non-null and no gym in the list has the home
                // gym's id, so an empty list also gets the home gym.
                MemberDetails memberData = memberDetailsTask.Result;

                // Index 0 puts the home gym at the top. Only Id and Name are copied, so any other
                // Gym fields stay at their defaults on this entry.
                gymsTask.Result.Insert(0, new Gym
                {
                    Id = memberData.HomeGym.Id,
                    Name = memberData.HomeGym.Name
                });
            }

			return gymsTask.Result;
        }

        /// <summary>
        /// Returns the details of the gym passed. Only returns the gym details and not the list of gyms allowed for the member
        /// </summary>
        /// <returns>The gym details.</returns>
        public async Task<Gym> GetGymDetailsAsync(int gymId, CancellationToken? cancellationToken = default)
        {
            // Cached under its own key per gym id. On a miss it goes through GetAllGymsAsync, so a
            // gym outside the allowed list is still found if it is the home gym. A null list or an
            // unknown id gives null.
            return await OfflineCacheAssistant.GetFromCacheConnectionSafe(
                ApiName,
                GetCacheKey(nameof(GetGymDetailsAsync), gymId.ToString()),
                WellKnownCacheProfiles.Gym.GetGymDetails,
                async () => (await GetAllGymsAsync(cancellationToken))?.FirstOrDefault(g => g.Id == gymId));
        }
    }
}
