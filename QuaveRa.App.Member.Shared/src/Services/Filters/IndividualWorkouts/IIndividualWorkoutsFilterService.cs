/*
 * Fluent filter for individual workout summaries, covering difficulty, favourite and taken. Add
 * methods return the service for chaining, Contains methods test a selection, and Apply filters a
 * sequence of IndividualWorkoutSummary.
 */
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.Filter;
using QuaveRa.App.Member.Shared.Models.Training;
using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.Services.Filters.IndividualWorkouts
{
    public interface IIndividualWorkoutsFilterService : IFilterService
    {
        bool ContainsDifficulty(WorkoutDifficulty difficulty);

        IIndividualWorkoutsFilterService AddDifficulty(WorkoutDifficulty difficulty);

        IIndividualWorkoutsFilterService AddDifficulties(IEnumerable<WorkoutDifficulty> difficulty);

        bool ContainsFavourite(bool favourite);

        IIndividualWorkoutsFilterService AddFavourite(bool favourite);

        bool ContainsTaken(bool taken);

        IIndividualWorkoutsFilterService AddTaken(bool taken);

        /// <summary>
        /// Taken has a sequence overload, while Favourite has only a single-value Add.
        /// </summary>
        IIndividualWorkoutsFilterService AddTaken(IEnumerable<bool> taken);

        IEnumerable<IndividualWorkoutSummary> Apply(IEnumerable<IndividualWorkoutSummary> workouts);
    }
}
