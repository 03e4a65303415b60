/*
 * Loads workout videos from the cached videos client, optionally filters them by a target tag,
 * maps them to UI models and marks each one with audio, new-content and favourite flags before
 * returning the videos or their categories. Category lists are built from those same marked
 * videos, so a category's HasNewContent depends on whether any of its videos is new. Favourites
 * are kept in a separate storage service: marking, clearing and listing all read the whole list,
 * change it in memory and write it back. Viewing is tracked by calling StartVideoViewingTimer and
 * then StopVideoViewingTimer on the same instance, because the start time and tracking id are held
 * in fields between the two calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using NodaTime;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.CachedClients;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Helpers.FireAndForget;
using QuaveRa.App.Member.Shared.Models.Video;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Providers.MemberSettings;
using QuaveRa.App.Member.Shared.Services.Favourites;
using QuaveRa.Training.Api.Gateway;
using Xamarin.Forms.Internals;
using QuaveRa.App.Common.Contracts.Helpers;
using QuaveRa.Training.Api.Client.Contracts;
using CategoryData = QuaveRa.Training.Api.Client.Contracts.CategoryData;
using VideoData = QuaveRa.Training.Api.Client.Contracts.VideoData;

namespace QuaveRa.App.Member.Shared.Services.DigitalClasses
{
    public class VideoService : IVideoService
    {
        private readonly ICachedVideosClient _videosClient;
        private readonly IMemberSettingsProvider _memberSettingsProvider;
        private readonly ICachedMemberClient _memberClient;
        private readonly IDateProvider _dateProvider;
        private readonly IMapper _mapper;
        private readonly ITrackingAppCenterService _trackingAppCenterService;
        private readonly IFireAndForgetStatusHelper _fireAndForgetStatusHelper;
        private readonly IFavouriteStorageService _favouriteStorageService;
        private readonly Prism.Events.IEventAggregator _eventAggregator;

        /// <summary>
        /// Written by StartVideoViewingTimer and read by StopVideoViewingTimer; until Start has run
        /// it holds default(DateTime).
        /// </summary>
        private DateTime _videoViewingStartTime;
        /// <summary>
        /// A fresh id for each viewing, sent with both the started and stopped tracking events so
        /// the two can be paired.
        /// </summary>
        private string _trackingId;
        /// <summary>
        /// The two target tags are matched case-insensitively in GetWorkoutData, while _audioMedia
        /// is compared exactly in SetIsAudioFlagOnWorkouts.
        /// </summary>
        private readonly TagKeyValue _homeWorkoutsTarget = new TagKeyValue() { Key = "Target", Value = "Home Workouts" };
        private readonly TagKeyValue _signatureClassesTarget = new TagKeyValue() { Key = "Target", Value = "Signature Classes" };
        private readonly TagKeyValue _audioMedia = new TagKeyValue() { Key = "Media", Value = "Audio" };

        public VideoService(
            ICachedVideosClient videosClient,
            IMemberSettingsProvider memberSettingsProvider,
            ICachedMemberClient memberClient,
            IDateProvider dateProvider,
            ITrackingAppCenterService trackingAppCenterService,
            IFireAndForgetStatusHelper fireAndForgetStatusHelper,
            IFavouriteStorageService favouriteStorageService,
            Prism.Events.IEventAggregator eventAggregator,
            IMapper mapper)
        {
            _videosClient = videosClient;
            _memberSettingsProvider = memberSettingsProvider;
            _memberClient = memberClient;
            _dateProvider = dateProvider;
            _trackingAppCenterService = trackingAppCenterService;
            _fireAndForgetStatusHelper = fireAndForgetStatusHelper;
            _favouriteStorageService = favouriteStorageService;
            _mapper = mapper;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Categories come only from tags on home workout videos, so a category with no home video
        /// is left out; HasNewContent is set before the list is sorted by DisplayOrder.
        /// </summary>
        public async Task<List<CategoryDataUI>> GetHomeWorkoutCategoriesAsync()
        {
            var videos = await GetHomeWorkoutVideosAsync();
            var categories = await GetCategoryDataForVideosAsync(videos);

            UpdateNewContentFlag(categories, videos);

            return categories.OrderBy(category => category.DisplayOrder).ToList();
        }

        public Task<List<VideoDataUI>> GetAllWorkoutsAsync()
        {
            // A null target skips tag filtering in GetWorkoutData, so every workout is returned.
            return GetWorkouts(null);
        }

        public Task<List<VideoDataUI>> GetHomeWorkoutVideosAsync()
        {
            return GetWorkouts(_homeWorkoutsTarget);
        }

        /// <summary>
        /// Popular workouts come from their own client call, so no target filter applies; a null
        /// result becomes an empty list, and the same flag steps as GetWorkouts follow.
        /// </summary>
        public async Task<List<VideoDataUI>> GetPopularWorkoutsAsync()
        {
            var results = await _videosClient.GetPopularWorkoutsAsync();

            var workouts = results?.ToList() ?? new List<VideoData>(0);

            var workoutsAsDto = workouts.ConvertAll<VideoDataUI>(w => _mapper.Map<VideoDataUI>(w));

            SetIsAudioFlagOnWorkouts(workoutsAsDto);

            await SetIsNewFlagsOnVideos(workoutsAsDto);

            workoutsAsDto = await ApplyFavouritesAsync(workoutsAsDto);

            return workoutsAsDto;
        }

        public async Task<List<CategoryDataUI>> GetClassWorkoutCategoriesAsync()
        {
            var videos = await GetClassWorkoutsAsync();
            var categories = await GetCategoryDataForVideosAsync(videos);

            UpdateNewContentFlag(categories, videos);

            return categories.OrderBy(category => category.DisplayOrder).ToList();
        }

        public async Task<List<VideoDataUI>> GetClassWorkoutsAsync()
        {
            var results = await GetWorkouts(_signatureClassesTarget);

            // Set after the shared flag steps, on the freshly mapped objects that GetWorkouts
            // returns.
            results.ForEach(c => c.IsSignatureClass = true);

            return results;
        }

        /// <summary>
        /// Order matters only in that favourites come last; ApplyFavouritesAsync overwrites
        /// IsFavourite and FavouriteTimestamp on every video from storage.
        /// </summary>
        private async Task<List<VideoDataUI>> GetWorkouts(TagKeyValue target)
        {
            var workouts = await GetWorkoutData(target);

            SetIsAudioFlagOnWorkouts(workouts);

            await SetIsNewFlagsOnVideos(workouts);

            workouts = await ApplyFavouritesAsync(workouts);

            return workouts;
        }

        /// <summary>
        /// Matches when any tag has key "Category" and a value equal to the category Id, both
        /// ignoring case; null Tags gives null, and the "== true" turns that into false.
        /// </summary>
        private static bool IsInCategory(VideoDataUI video, CategoryDataUI category)
        {
            return video.Tags?.Any(t => "Category".Equals(t.Key, StringComparison.InvariantCultureIgnoreCase)
                && category.Id.Equals(t.Value, StringComparison.InvariantCultureIgnoreCase)) == true;
        }

        private void UpdateNewContentFlag(IEnumerable<CategoryDataUI> categories, IEnumerable<VideoDataUI> videos)
        {
            // For example, a category "yoga" gets HasNewContent true if even one video with IsNew
            // set carries the tag Category=Yoga; the video list is scanned again for each
            // category.
            categories.ForEach(c => c.HasNewContent = videos.Any(v=>v.IsNew && IsInCategory(v, c)));
        }

        public async Task UpdateHomeWorkoutMemberPreferences(
            ZonedDateTime mostRecentVideoDateTime,
            WorkoutDifficulty difficulty,
            string category)
        {
            // The free timestamp is always updated; the paid one only when the member holds the
            // privilege.
            var memberHasAtHomePrivilege = await MemberHasQuaveRaAtHomePrivilege();
            
            var updateActions = new List<Action<Providers.MemberSettings.MemberSettings>>
            {
                s => s.HomeWorkoutsPageFreeTimestamp = mostRecentVideoDateTime
            };

            if (memberHasAtHomePrivilege)
            {
                updateActions.Add(s => s.HomeWorkoutsPagePaidTimestamp = mostRecentVideoDateTime);
            }
            
            // The difficulty is stored as its int value under the category key, and all actions go
            // to the settings provider in one UpdateSettingsAsync call.
            updateActions.Add(s => s.LastSelectedHomeWorkoutDifficulties[category] = (int) difficulty);

            await _memberSettingsProvider.UpdateSettingsAsync(updateActions);
        }

        private async Task<List<VideoDataUI>> GetWorkoutData(TagKeyValue targetKeyValue)
        {
            List<VideoData> data = null;

            data = await _videosClient.GetAllWorkoutsAsync();

            if (targetKeyValue != null)
            {
                // Both key and value are lower-cased before comparing, and a video is kept if any
                // single tag matches the target on both.
                data = data.Where(w => w.Tags.Any(t => t.Key.ToLower() == targetKeyValue.Key.ToLower() && t.Value.ToLower() == targetKeyValue.Value.ToLower())).ToList();
            }

            return _mapper.Map<List<VideoDataUI>>(data);
        }

        private async Task<List<CategoryDataUI>> GetCategoryDataForVideosAsync(List<VideoDataUI> videos)
        {
            var metadataData = await _videosClient.GetMetadataAsync();

            // Unlike IsInCategory, the key here must be exactly "Category"; the query is deferred,
            // so Contains re-runs it for each metadata category.
            var categories = videos.SelectMany(video => video.Tags)
                .Where(tag => tag.Key == "Category")
                .Select(tag => tag.Value);

            // Only metadata categories whose Id appears on at least one video's category tag are
            // returned.
            var categoryData = metadataData.Categories.Where(x => categories.Contains(x.Id)).ToList();

            return _mapper.Map<List<CategoryDataUI>>(categoryData);
        }

        private async Task SetIsNewFlagsOnVideos(List<VideoDataUI> videos)
        {
            // A null result from the client is treated as an empty list, which makes every video
            // new to the member.
            var data = await _videosClient.GetMemberVideosAsync();

            var memberVideoDataList = data ?? new List<VideoMemberVideoData>(0);

            var currentTime = _dateProvider.GetCurrentDateTimeInstant();

            foreach (var video in videos)
            {
                var memberVideoData = memberVideoDataList.FirstOrDefault(v => v.VideoId == video.Id);

                // A video with no member record has never been recorded for this member and always
                // counts as new.
                video.IsNewToMember = memberVideoData == null;
                video.IsViewed = memberVideoData?.IsViewed == true;

                if (video.IsNewToMember)
                {
                    video.IsNew = true;
                }
                else
                {
                    // With a record, a video is new only while unviewed and before ShowNewUntil;
                    // for example, an unviewed video whose ShowNewUntil is tomorrow is new today
                    // and stops being new once that instant passes.
                    video.IsNew = memberVideoData?.IsViewed != true
                                  && currentTime < memberVideoData?.ShowNewUntil.ToInstant();
                }
            }
        }

        private void SetIsAudioFlagOnWorkouts(List<VideoDataUI> workouts)
        {
            // Exact, case-sensitive comparison of the "Media"/"Audio" tag.
            workouts.ForEach(x => x.IsAudio = x.Tags.Any(tag => tag.Key == _audioMedia.Key && tag.Value == _audioMedia.Value));
        }

        public async Task<bool> MemberHasQuaveRaAtHomePrivilege()
        {
            var privileges = await _memberClient.GetPrivilegesAsync();

            // The privilege name must match exactly; a null privilege list yields false.
            return privileges?.Any(w => w.PrivilegeName == "QuaveRa At Home") == true;
        }

        public async Task UpdateListOfVideosDisplayedToMember(List<VideoDataUI> videos)
        {
            // Only videos still flagged IsNewToMember are posted, each with just its VideoId.
            var newToMember = videos.Where(v => v.IsNewToMember).ToList();
            var updateList = newToMember.ConvertAll<VideoMemberVideoUpdateData>(v => new VideoMemberVideoUpdateData() { VideoId = v.Id });
            await _videosClient.PostMemberVideosAsync(updateList);

            // Flags are cleared only after the post returns, so if the post throws they stay set.
            newToMember.ForEach(v => v.IsNewToMember = false);
        }

        public void StartVideoViewingTimer(VideoDataUI video)
        {
            // Calling Start again overwrites the start time and the tracking id of the previous
            // viewing.
            _videoViewingStartTime = _dateProvider.GetCurrentBusinessDateTime();
            _trackingId = Guid.NewGuid().ToString();

            _trackingAppCenterService.TrackCustomEvent(
                $"{TrackingCategory.VideoStarted}",
                new Dictionary<string, string>
                {
                    ["TrackingId"] = _trackingId,
                    ["VideoId"] = video.Id
                });
        }

        public void StopVideoViewingTimer(VideoDataUI video)
        {
            // The cast truncates, so 90.8 elapsed seconds are reported as 90.
            var secondsSpentViewing = (int) (_dateProvider.GetCurrentBusinessDateTime() - _videoViewingStartTime).TotalSeconds;

            // MarkVideoAsViewed is started through the fire-and-forget helper, so the caller does
            // not wait for tracking or the post.
            _fireAndForgetStatusHelper.Run(
                MarkVideoAsViewed(video, secondsSpentViewing));
        }

        private async Task MarkVideoAsViewed(VideoDataUI video, int secondsSpentViewing)
        {
            // For example, a 45-minute video gives 2700 seconds.
            var durationSeconds = (int) TimeSpan.FromMinutes(video.DurationMinutes).TotalSeconds;

            _trackingAppCenterService.TrackCustomEvent(
                $"{TrackingCategory.VideoStopped}",
                new Dictionary<string, string>
                {
                    ["TrackingId"] = _trackingId,
                    ["VideoId"] = video.Id,
                    ["WatchedSeconds"] = secondsSpentViewing.ToString(),
                    ["DurationSeconds"] = durationSeconds.ToString(),
                });

            await _videosClient.PostMemberVideoViewedAsync(new VideoMemberVideoViewedUpdateData()
            {
                VideoId = video.Id,
                SecondsSpentViewing = secondsSpentViewing,
                DurationSeconds = durationSeconds,
                Name = video.Title,
            });

            // Published only after the viewed post completes; if the post throws, no event is
            // raised.
            _eventAggregator.GetEvent<SessionCompletedEvent>().Publish();
        }

        public Task<VideoDataUI> ToggleVideoFavouriteStatusAsync(VideoDataUI video)
        {
            // The choice depends on the video's current IsFavourite flag, so the flag must be up
            // to date, as ApplyFavouritesAsync leaves it.
            return video.IsFavourite
                ? ClearVideoAsFavouriteAsync(video)
                : MarkVideoAsFavouriteAsync(video);
        }

        public async Task<VideoDataUI> MarkVideoAsFavouriteAsync(VideoDataUI video)
        {
            // The existing entry is removed first, so the video appears once in the list, with the
            // new timestamp.
            var favourites = await RemoveVideoFromFavouritesAsync(video);

            // The current instant, converted into the provider's current time zone.
            var zonedNow = _dateProvider.GetCurrentDateTimeInstant().InZone(_dateProvider.GetCurrentDateTimeZone());

            favourites.Add(new VideoFavourite()
            {
                Id = video.Id,
                FavouriteTimestamp = zonedNow
            });

            video.IsFavourite = true;
            video.FavouriteTimestamp = zonedNow;

            _trackingAppCenterService.TrackCustomEvent(
                $"{TrackingCategory.VideoFavourited}",
                new Dictionary<string, string>
                {
                    ["VideoId"] = video.Id
                });

            await _favouriteStorageService.SaveDigitalClassesFavouritesAsync(favourites);

            return video;
        }

        public async Task<VideoDataUI> ClearVideoAsFavouriteAsync(VideoDataUI video)
        {
            // If the video was not a favourite, the unchanged list is saved again.
            var favourites = await RemoveVideoFromFavouritesAsync(video);

            video.IsFavourite = false;
            video.FavouriteTimestamp = null;

            _trackingAppCenterService.TrackCustomEvent(
                $"{TrackingCategory.VideoFavouriteCleared}",
                new Dictionary<string, string>
                {
                    ["VideoId"] = video.Id
                });

            await _favouriteStorageService.SaveDigitalClassesFavouritesAsync(favourites);

            return video;
        }

        /// <summary>
        /// Returns the stored list with the first entry for this video removed but does not save
        /// it; callers save after changing it.
        /// </summary>
        public async Task<IList<VideoFavourite>> RemoveVideoFromFavouritesAsync(VideoDataUI video)
        {
            var favourites = await _favouriteStorageService.GetDigitalClassesFavouritesAsync();

            var item = favourites.FirstOrDefault(v => v.Id == video.Id);

            if (item != null)
            {
                favourites.Remove(item);
            }

            return favourites;
        }

        /// <summary>
        /// Every video's favourite flags are reset from storage, so videos missing from it get
        /// IsFavourite false and a null timestamp.
        /// </summary>
        private async Task<List<VideoDataUI>> ApplyFavouritesAsync(List<VideoDataUI> videos)
        {
            var favourites = await _favouriteStorageService.GetDigitalClassesFavouritesAsync();

            foreach (var video in videos)
            {
                var favourite = favourites.FirstOrDefault(v => video.Id == v.Id);

                if (favourite != null)
                {
                    video.IsFavourite = true;
                    video.FavouriteTimestamp = favourite.FavouriteTimestamp;
                }
                else
                {
                    video.IsFavourite = false;
                    video.FavouriteTimestamp = null;
                }
            }

            return videos;
        }

        public async Task<IList<VideoDataUI>> GetDigitalClassesFavouritesAsync()
        {
            // Each of these calls fetches all workouts and the favourites again; a video tagged
            // with both targets appears twice.
            var classes = await GetClassWorkoutsAsync();
            var homeWorkouts = await GetHomeWorkoutVideosAsync();

            classes.AddRange(homeWorkouts);

            // Newest favourites come first, ordered by the local date-time of their favourite
            // timestamp.
            classes = classes
                .Where(v => v.IsFavourite).OrderByDescending(v => v.FavouriteTimestamp?.LocalDateTime).ToList();

            return await UpdateCategories(classes);
        }

        private async Task<IList<VideoDataUI>> UpdateCategories(IList<VideoDataUI> classes)
        {
            // Both category lookups fetch and mark the workouts again to rebuild the category
            // lists.
            var classWorkoutCategories = await GetClassWorkoutCategoriesAsync() ?? new List<CategoryDataUI>();
            var homeWorkoutCategories = await GetHomeWorkoutCategoriesAsync();
            var combinedCategories = classWorkoutCategories.Concat(homeWorkoutCategories).ToList();

            foreach (var workout in classes)
            {
                // Only the first "Category" tag counts; with no such tag, or no matching category,
                // Category becomes null.
                var category = workout.Tags.FirstOrDefault(x => x.Key == "Category");

                workout.Category = combinedCategories.FirstOrDefault(c => c.Id == category?.Value);
            }

            return classes;
        }
    }
}
