/*
 * Contract for the digital-class video catalogue. It returns home-workout and class-workout
 * categories and videos as UI models. It records member preferences and which videos were shown,
 * and times video viewing with synchronous start and stop calls that each take a VideoDataUI. It
 * also manages favourites.
 */
using NodaTime;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.Video;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.DigitalClasses
{
    public interface IVideoService
    {
        Task<List<CategoryDataUI>> GetHomeWorkoutCategoriesAsync();

        Task<List<VideoDataUI>> GetAllWorkoutsAsync();

        Task<List<VideoDataUI>> GetHomeWorkoutVideosAsync();

        Task<List<CategoryDataUI>> GetClassWorkoutCategoriesAsync();

        Task<List<VideoDataUI>> GetClassWorkoutsAsync();

        Task<List<VideoDataUI>> GetPopularWorkoutsAsync();

        Task UpdateHomeWorkoutMemberPreferences(ZonedDateTime mostRecentVideoDateTime, WorkoutDifficulty difficulty, string category);

        Task<bool> MemberHasQuaveRaAtHomePrivilege();

        Task UpdateListOfVideosDisplayedToMember(List<VideoDataUI> videos);

        void StartVideoViewingTimer(VideoDataUI video);

        void StopVideoViewingTimer(VideoDataUI video);

        /// <summary>
        /// Each favourite method returns a VideoDataUI, which gives the caller the video after the
        /// change.
        /// </summary>
        Task<VideoDataUI> ToggleVideoFavouriteStatusAsync(VideoDataUI video);

        Task<VideoDataUI> MarkVideoAsFavouriteAsync(VideoDataUI video);

        Task<VideoDataUI> ClearVideoAsFavouriteAsync(VideoDataUI video);

        Task<IList<VideoDataUI>> GetDigitalClassesFavouritesAsync();
    }
}
