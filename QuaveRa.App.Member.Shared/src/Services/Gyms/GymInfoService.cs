/*
 * Reads gyms, member details, membership and gym messages from cached clients and from member
 * settings. GetCurrentGymNotification builds on GetCurrentGymOfInterest. GetAllGroupedGyms and
 * GetIncludedGroupedGyms both go through GetGroupedGyms, differing only in the include predicate.
 * GetGroupedGymById and SearchByGymName then work on the grouped collection those return, without
 * calling any client.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.AppModels.Gyms;
using QuaveRa.App.Member.Shared.AppModels.Messages;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Models.Gym;
using QuaveRa.App.Member.Shared.Providers.MemberSettings;

namespace QuaveRa.App.Member.Shared.Services.Gyms
{
    /// <summary>
    /// Gym details, closure and notices for the member's gym of interest, and the gym lists of
    /// the gym pickers: a first group holding the home gym and a second group holding every other
    /// gym in name order.
    /// </summary>
    public class GymInfoService : IGymInfoService
    {
        private readonly ICachedGymsClient _gymsClient;
        private readonly ICachedMemberClient _memberClient;
        private readonly ICachedMessagesClient _messagesClient;
        private readonly IMemberSettingsProvider _memberSettingsProvider;
        private readonly ICachedMembershipClient _membershipClient;

        public GymInfoService(ICachedGymsClient gymsClient,
            ICachedMemberClient memberClient,
            ICachedMessagesClient messagesClient,
            IMemberSettingsProvider memberSettingsProvider,
            ICachedMembershipClient membershipClient)
        {
            _membershipClient = membershipClient;
            _gymsClient = gymsClient;
            _memberClient = memberClient;
            _messagesClient = messagesClient;
            _memberSettingsProvider = memberSettingsProvider;
        }

        /// <summary>
        /// The gym chosen on the gym info page (the initial load sets it to the home gym), else the
        /// home gym, else the first open gym of the list.
        /// </summary>
        public async Task<Gym> GetCurrentGymOfInterest()
        {
            var settings = await _memberSettingsProvider.GetSettingsAsync();
            // A GymIdOfInterest of 0 means no gym was chosen. A chosen gym whose details come back
            // null falls through to the home gym.
            if (settings != null && settings.GymIdOfInterest != 0)
            {
                var gymOfInterest = await GetGymDetails(settings.GymIdOfInterest);
                if (gymOfInterest != null)
                {
                    return gymOfInterest;
                }
            }

            var member = await _memberClient.GetMemberDetailsAsync();
            if (member?.HomeGym != null)
            {
                // The full details from the gyms client are preferred; the member's own HomeGym
                // object is used when those details are null.
                return await GetGymDetails(member.HomeGym.Id) ?? member.HomeGym;
            }

            var gyms = await _gymsClient.GetAllGymsAsync();
            // Returns null when there are no gyms or when none has Open status.
            return gyms?.FirstOrDefault(g => g.Status == GymStatus.Open);
        }

        public Task<Gym> GetGymDetails(int gymId) => _gymsClient.GetGymDetailsAsync(gymId);

        public async Task<bool> GymIsClosed(int gymId)
        {
            var gym = await GetGymDetails(gymId);
            // An unknown gym, or one with no access data, counts as not closed.
            return gym?.GymAccess?.IsClosed ?? false;
        }

        public async Task<Message> GetCurrentGymNotification()
        {
            var gym = await GetCurrentGymOfInterest();
            // When there is no gym of interest, the messages client is not called.
            return gym == null ? null : await _messagesClient.GetGymMessageAsync(gym.Id);
        }

        public Task<ObservableCollection<GymFilterGroupModel>> GetAllGroupedGyms(string homeGymGroupTitle, string allGymsGroupTitle) =>
            GetGroupedGyms(homeGymGroupTitle, allGymsGroupTitle, gym => true);

        /// <summary>
        /// As GetAllGroupedGyms, keeping only the gyms the member's membership includes.
        /// </summary>
        public async Task<ObservableCollection<GymFilterGroupModel>> GetIncludedGroupedGyms(string homeGymGroupTitle, string allGymsGroupTitle)
        {
            var membership = await _membershipClient.GetMembershipDetailsAsync();
            // A missing membership or missing included gyms give an empty set, so every gym is
            // filtered out and the groups come back empty.
            var includedIds = new HashSet<int>(membership?.IncludedGyms?.Select(g => g.Id) ?? Enumerable.Empty<int>());

            return await GetGroupedGyms(homeGymGroupTitle, allGymsGroupTitle, gym => includedIds.Contains(gym.Id));
        }

        public GymFilterItemModel GetGroupedGymById(ObservableCollection<GymFilterGroupModel> groupedGyms, int gymId) =>
            groupedGyms?.SelectMany(group => group).FirstOrDefault(gym => gym?.Id == gymId);

        public ObservableCollection<GymFilterGroupModel> SearchByGymName(ObservableCollection<GymFilterGroupModel> gyms, string searchText)
        {
            var result = new ObservableCollection<GymFilterGroupModel>();
            if (gyms == null)
            {
                return result;
            }

            foreach (var group in gyms)
            {
                // Matches a case-insensitive substring in the current culture; "lee" matches
                // "Leeds". Null or empty search text matches every named gym, because IndexOf of
                // an empty string is 0. A gym with a null Name never matches, since the lifted
                // comparison with null is false.
                var matches = group.Where(gym => gym.Name?.IndexOf(searchText ?? string.Empty, StringComparison.CurrentCultureIgnoreCase) >= 0).ToList();
                // Groups with no match are dropped, and the titles of the kept groups are copied
                // so their headers still show.
                if (matches.Any())
                {
                    result.Add(new GymFilterGroupModel(matches)
                    {
                        GroupTitle = group.GroupTitle,
                        GroupTitleAccessible = group.GroupTitleAccessible
                    });
                }
            }

            return result;
        }

        private async Task<ObservableCollection<GymFilterGroupModel>> GetGroupedGyms(string homeGymGroupTitle, string allGymsGroupTitle, Func<Gym, bool> include)
        {
            // Both calls are started before awaiting, so they run together. After WhenAll, Result
            // reads tasks that have already completed and does not block.
            var gymsTask = _gymsClient.GetAllGymsAsync();
            var memberTask = _memberClient.GetMemberDetailsAsync();
            await Task.WhenAll(gymsTask, memberTask);

            var gyms = (gymsTask.Result ?? new List<Gym>()).Where(include).ToList();
            // A null member or a null home gym gives a null id. No gym then equals it, so there is
            // no home group, and every gym differs from it and lands in the second group.
            var homeGymId = memberTask.Result?.HomeGym?.Id;

            var groups = new ObservableCollection<GymFilterGroupModel>();

            // The home gym must also pass include. In GetIncludedGroupedGyms, a home gym outside
            // the membership is filtered out and appears in neither group.
            var homeGym = gyms.FirstOrDefault(g => g.Id == homeGymId);
            if (homeGym != null)
            {
                groups.Add(new GymFilterGroupModel(new[] { ToItem(homeGym) }) { GroupTitle = homeGymGroupTitle });
            }

            var otherGyms = gyms.Where(g => g.Id != homeGymId)
                .OrderBy(g => g.Name, StringComparer.CurrentCultureIgnoreCase)
                .Select(ToItem)
                .ToList();
            // Empty groups are not added, so the result holds zero, one or two groups.
            if (otherGyms.Any())
            {
                groups.Add(new GymFilterGroupModel(otherGyms) { GroupTitle = allGymsGroupTitle });
            }

            return groups;
        }

        /// <summary>
        /// Only these fields are carried into the picker item.
        /// </summary>
        private static GymFilterItemModel ToItem(Gym gym) => new GymFilterItemModel
        {
            Id = gym.Id,
            Name = gym.Name,
            Status = gym.Status,
            Location = gym.Location,
            GymAccess = gym.GymAccess,
            ContactInfo = gym.ContactInfo,
            TimeZone = gym.TimeZone
        };
    }
}
