/*
 * Reads and writes the member's favourite digital classes and individual workouts, which are both
 * kept as lists inside the member settings held by the settings provider. Each getter loads the
 * settings and returns the stored list. Each saver replaces the whole stored list through an
 * update callback, so callers read, change and save a full list.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.Models.Video;
using QuaveRa.App.Member.Shared.Providers.MemberSettings;

namespace QuaveRa.App.Member.Shared.Services.Favourites
{
    public class FavouriteStorageService : IFavouriteStorageService
    {
        private readonly IMemberSettingsProvider _memberSettingsProvider;

        public FavouriteStorageService(IMemberSettingsProvider memberSettingsProvider)
        {
            _memberSettingsProvider = memberSettingsProvider;
        }

        public async Task<IList<VideoFavourite>> GetDigitalClassesFavouritesAsync()
        {
            var memberSettings = await _memberSettingsProvider.GetSettingsAsync();

            // A missing list becomes a new empty one that is not written back, so changes to it
            // persist only once it is passed to the matching save method.
            return memberSettings.DigitalClassesFavourites ?? new List<VideoFavourite>();
        }

        public Task SaveDigitalClassesFavouritesAsync(IList<VideoFavourite> favourites)
            => _memberSettingsProvider.UpdateSettingsAsync(s => s.DigitalClassesFavourites = favourites);

        public async Task<IList<IndividualWorkoutFavourite>> GetIndividualWorkoutFavouritesAsync()
        {
            var memberSettings = await _memberSettingsProvider.GetSettingsAsync();

            return memberSettings.IndividualWorkoutsFavourites ?? new List<IndividualWorkoutFavourite>();
        }

        public Task SaveIndividualWorkoutFavouritesAsync(IList<IndividualWorkoutFavourite> favourites)
            => _memberSettingsProvider.UpdateSettingsAsync(s => s.IndividualWorkoutsFavourites = favourites);
    }
}
