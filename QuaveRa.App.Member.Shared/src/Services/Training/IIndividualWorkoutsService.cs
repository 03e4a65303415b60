/*
 * Async contract for browsing workouts by category, marking completion and managing favourites;
 * each call that changes one workout returns an IndividualWorkoutSummary for the caller to use.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.Training.Api.Gateway;

namespace QuaveRa.App.Member.Shared.Services.Training
{
    public interface IIndividualWorkoutsService
    {
        Task<List<FitnessTagData>> GetCategoriesAsync();

        Task<IList<IndividualWorkoutSummary>> GetWorkoutsForCategory(FitnessTagData category);

        Task<IndividualWorkoutSummary> MarkWorkoutComplete(IndividualWorkoutSummary workout);

        Task<IndividualWorkoutSummary> ToggleFavouriteStatusAsync(IndividualWorkoutSummary workout);

        Task<IndividualWorkoutSummary> MarkAsFavouriteAsync(IndividualWorkoutSummary workout);

        Task<IndividualWorkoutSummary> ClearAsFavouriteAsync(IndividualWorkoutSummary workout);
        
        /// <summary>
        /// Unlike the other favourite calls, this returns a favourites list rather than a workout
        /// summary.
        /// </summary>
        Task<IList<IndividualWorkoutFavourite>> RemoveFromFavouritesAsync(IndividualWorkoutSummary workout);

        Task<IList<IndividualWorkoutSummary>> GetIndividualWorkoutFavouritesAsync();
    }
}
