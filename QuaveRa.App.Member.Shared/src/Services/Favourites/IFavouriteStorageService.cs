/*
 * Loads and saves two separate favourite lists, digital-class videos and individual workouts. Each
 * list is read and written as a whole IList rather than item by item.
 */
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.Models.Video;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.Favourites
{
    public interface IFavouriteStorageService
    {
        Task<IList<VideoFavourite>> GetDigitalClassesFavouritesAsync();

        Task SaveDigitalClassesFavouritesAsync(IList<VideoFavourite> favourites);

        Task<IList<IndividualWorkoutFavourite>> GetIndividualWorkoutFavouritesAsync();

        Task SaveIndividualWorkoutFavouritesAsync(IList<IndividualWorkoutFavourite> favourites);
    }
}
