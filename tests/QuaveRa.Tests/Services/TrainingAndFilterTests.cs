/*
 * Checks two parts of the member app's training features against small in-memory data. The first
 * is the individual-workout filter's push, backup, reset, restore and clear steps, read after each
 * step as a string of workout ids. The second is how the training state manager orders phases,
 * exercises and sets. Every state-manager test builds its manager through StateManager, which
 * fakes the plans client and translations, so any workout id loads the same three-phase workout
 * and any exercise id the one exercise given. Sharing one TrainingState between managers is how
 * the tests check that progress outlives a manager.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Assistants;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Mapping;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.Services.Filters.IndividualWorkouts;
using QuaveRa.App.Member.Shared.States;
using QuaveRa.Training.Api.Client.Contracts;
using QuaveRa.Training.Api.Gateway.Clients;
using Xunit;

namespace QuaveRa.Tests.Services
{
    public class TrainingAndFilterTests
    {
        /// <summary>
        /// Workout a is a Beginner favourite, b an Advanced favourite and c an Advanced
        /// non-favourite, so each filter combination below picks a different subset.
        /// </summary>
        private static readonly List<IndividualWorkoutSummary> Workouts = new List<IndividualWorkoutSummary>
        {
            new IndividualWorkoutSummary { WorkoutId = "a", Difficulty = WorkoutDifficulty.Beginner, IsFavourite = true },
            new IndividualWorkoutSummary { WorkoutId = "b", Difficulty = WorkoutDifficulty.Advanced, IsFavourite = true },
            new IndividualWorkoutSummary { WorkoutId = "c", Difficulty = WorkoutDifficulty.Advanced, IsFavourite = false }
        };

        /// <summary>
        /// Joins the ids in the order Apply yields them, so an expected "ab" also asserts that
        /// filtering keeps the list order.
        /// </summary>
        private static string Ids(IEnumerable<IndividualWorkoutSummary> workouts) => string.Concat(workouts.Select(w => w.WorkoutId));

        [Fact]
        public void A_pushed_filter_stays_under_a_reset_and_a_cancelled_change_is_undone()
        {
            var filter = new IndividualWorkoutsFilterService();
            // The favourite filter is pushed before Backup records the state that Restore returns
            // to; the Reset below shows that a pushed filter survives it.
            filter.AddFavourite(true).Push();
            filter.Backup();

            filter.AddDifficulty(WorkoutDifficulty.Advanced);
            // Favourite and Advanced together leave only b.
            Assert.Equal("b", Ids(filter.Apply(Workouts)));

            filter.Reset();
            // Reset drops the difficulty but not the pushed favourite filter, so a and b come back
            // and c stays out.
            Assert.Equal("ab", Ids(filter.Apply(Workouts)));

            filter.AddDifficulty(WorkoutDifficulty.Beginner);
            // Restore throws away the Beginner filter added after Backup; had it stayed, favourite
            // plus Beginner would leave only a.
            filter.Restore();
            Assert.Equal("ab", Ids(filter.Apply(Workouts)));

            // Clear removes the pushed filter too, so all three workouts pass.
            filter.Clear();
            Assert.Equal("abc", Ids(filter.Apply(Workouts)));
        }

        private static TrainingPlanExerciseSummaryData Exercise(string id, int position) =>
            new TrainingPlanExerciseSummaryData { Id = id, Position = position, Name = id };

        /// <summary>
        /// The phases are listed out of position order (3, 1, 2), and the Training phase's
        /// exercises are out of order too (t2 before t1), so the tests can see whether the manager
        /// sorts them.
        /// </summary>
        private static TrainingStateManager StateManager(ITrainingState state, TrainingPlanExerciseData exercise = null)
        {
            var workout = new TrainingPlanWorkoutData
            {
                Id = "w1",
                Phases = new List<TrainingPlanPhaseData>
                {
                    new TrainingPlanPhaseData { Position = 3, Name = "Cool down", Exercises = new List<TrainingPlanExerciseSummaryData> { Exercise("cool", 1) } },
                    new TrainingPlanPhaseData { Position = 1, Name = "Warm up", Exercises = new List<TrainingPlanExerciseSummaryData> { Exercise("warm", 1) } },
                    new TrainingPlanPhaseData { Position = 2, Name = "Training", Exercises = new List<TrainingPlanExerciseSummaryData> { Exercise("t2", 2), Exercise("t1", 1) } }
                }
            };
            // Both fakes ignore their arguments: any workout id gets this workout, and any
            // exercise id gets the exercise passed in, which is null unless a test supplies one.
            var client = Fake<ITrainingPlansClient>.With(
                ("GetTrainingPlanWorkoutAsync", _ => Task.FromResult(workout)),
                ("GetTrainingPlanExerciseAsync", _ => Task.FromResult(exercise)));
            // Only the setFormat key is translated; with it each set group's title becomes Set 1,
            // Set 2 and so on.
            var translations = Fake<ITranslationService>.With(("GetTranslation", args => args[0] as string == "setFormat" ? "Set {0}" : null));
            var mapper = MapperProvider.GetMapper(new MappingConfiguration());

            return new TrainingStateManager(state, client, translations, mapper, new TokenRefreshAssistant(null, null));
        }

        [Fact]
        public async Task Moving_through_a_workout_goes_in_phase_order_and_steps_over_a_hidden_phase()
        {
            var manager = StateManager(new TrainingState());

            // Warm-up is passed as a phase to hide; the assertions show the workout keeps that
            // phase but with no exercises.
            var workout = await manager.GetWorkoutAsync(TrainingWorkoutType.Individual, "w1", new[] { TrainingPhasePosition.WarmingUp });
            manager.SetCurrentExercise("t1");
            manager.SetCurrentExerciseComplete();
            // Two moves from t1: the first reaches t2, and the second passes on to Cool down's
            // only exercise, which is the last of the workout.
            manager.MoveOnToNextExercise();
            manager.MoveOnToNextExercise();

            Assert.Equal(new[] { "Warm up", "Training", "Cool down" }, workout.Phases.Select(p => p.Name));
            Assert.Empty(workout.Phases[0].Exercises);
            Assert.Equal("cool", manager.CurrentExerciseId);
            Assert.True(manager.IsCurrentExerciseLast);
            // Only the exercise marked complete is recorded; moving on past t2 does not complete
            // it.
            Assert.Equal(new[] { "t1" }, manager.GetCurrentWorkoutState().CompletedExerciseIds.Keys);
        }

        [Fact]
        public async Task Progress_is_kept_per_workout_when_the_member_comes_back_to_it()
        {
            // One state is shared by three managers: progress stored through the first must show
            // in the second for w1 and must not appear for w2.
            var state = new TrainingState();
            var manager = StateManager(state);
            await manager.GetWorkoutAsync(TrainingWorkoutType.Individual, "w1");
            manager.SetCurrentExercise("t1");
            manager.SetCurrentExerciseComplete();

            var again = await StateManager(state).GetWorkoutAsync(TrainingWorkoutType.Individual, "w1");
            // The fake returns the same phases for w2, so t1 exists there too, and its false
            // IsComplete shows that progress is keyed by workout id.
            var other = await StateManager(state).GetWorkoutAsync(TrainingWorkoutType.Individual, "w2");

            Assert.True(again.Phases[1].Exercises.Single(e => e.Id == "t1").IsComplete);
            Assert.False(other.Phases[1].Exercises.Single(e => e.Id == "t1").IsComplete);
        }

        [Fact]
        public async Task An_exercise_breakdown_walks_each_set_then_its_rest_and_ends_after_the_last_set()
        {
            // Sets are listed as position 2 then 1 with different reps and rests, so the walking
            // order shows in the values: set 1 has 10 reps and a 60 s rest, set 2 has 8 reps and a
            // 30 s rest.
            var exercise = new TrainingPlanExerciseData
            {
                Id = "t1", Name = "Squat", IsTimedExercise = false,
                Sets = new List<SetData>
                {
                    new SetData { Position = 2, RestInSeconds = 30, Targets = new List<TargetData> { new TargetData { Name = "REPETITIONS", Value = "8" } } },
                    new SetData { Position = 1, RestInSeconds = 60, Targets = new List<TargetData> { new TargetData { Name = "REPETITIONS", Value = "10" } } }
                }
            };
            var manager = StateManager(new TrainingState(), exercise);
            await manager.GetWorkoutAsync(TrainingWorkoutType.Plan, "w1");
            manager.SetCurrentExercise("t1");

            var breakdown = (await manager.GetCurrentExerciseAsync()).Breakdown;
            // Marked started so that the check after the second move shows that entering the next
            // group clears the flag.
            breakdown.IsCurrentGroupStarted = true;

            Assert.Equal(new[] { "Set 1", "Set 2" }, breakdown.Groups.Select(g => g.Title));
            Assert.Equal("10", breakdown.CurrentItem.GetSubItemsOfType("REPETITIONS").Single().Value);
            // Trace: set 1's work, then set 1's 60-second rest, then set 2's work, which is the
            // last item; set 2's 30-second rest is never reached and a further move returns false.
            Assert.True(breakdown.MoveToNextItem());
            Assert.True(breakdown.IsCurrentItemRestItem);
            Assert.Equal(60, breakdown.CurrentItem.DurationSecs);
            Assert.True(breakdown.MoveToNextItem());
            Assert.False(breakdown.IsCurrentGroupStarted);
            Assert.Equal(2, breakdown.CurrentGroupNumber);
            Assert.True(breakdown.AtLastBreakdownItem);
            Assert.False(breakdown.MoveToNextItem());
        }
    }
}
