/*
 * Keeps a member's place in a workout inside the shared ITrainingState and reports progress
 * through it. GetWorkoutAsync fetches the workout, sorts it, resets the position to the first
 * exercise and restores the completed and active marks saved for it. The caller then moves with
 * MoveOnToNextExercise or SetCurrentExercise and records progress with SetCurrentExerciseComplete.
 * Progress is stored as ExerciseReference values stamped with the current workout type, week id
 * and day id, and only references matching all three count for the loaded workout.
 * GetCurrentExerciseAsync fetches the detail of the exercise at the current position, fills its
 * gaps from the listed summary and builds its set and rest breakdown.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Assistants;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.Services.Training;
using QuaveRa.App.Member.Shared.WellKnown;
using QuaveRa.Training.Api.Gateway.Clients;

namespace QuaveRa.App.Member.Shared.States
{
    /// <summary>
    /// Moves the member through the workout held in the shared training state: it loads the
    /// workout (phases and exercises in position order), tracks the exercise in progress and the
    /// exercises completed, and builds the breakdown of the current exercise. Exercises are
    /// remembered per workout: plan workouts by week and day, individual workouts by workout id.
    /// </summary>
    public class TrainingStateManager : ITrainingStateManager
    {
        /// <summary>
        /// Translation category used by Translate for every text of the breakdown.
        /// </summary>
        private const string ExercisePageText = "TrainingPlansExercisePageText";

        /// <summary>
        /// All position and progress data lives in this shared state; the class keeps none of its
        /// own.
        /// </summary>
        private readonly ITrainingState _state;
        private readonly ITrainingPlansClient _trainingPlansClient;
        private readonly ITranslationService _translationService;
        private readonly IMapper _mapper;
        private readonly ITokenRefreshAssistant _tokenRefreshAssistant;

        public TrainingStateManager(ITrainingState state, ITrainingPlansClient trainingPlansClient, ITranslationService translationService, IMapper mapper, ITokenRefreshAssistant tokenRefreshAssistant)
        {
            _tokenRefreshAssistant = tokenRefreshAssistant;
            _state = state;
            _trainingPlansClient = trainingPlansClient;
            _translationService = translationService;
            _mapper = mapper;
        }

        public TrainingPlanWorkoutDataUI CurrentWorkout => _state.CurrentWorkout;

        public TrainingPlanExerciseSummaryDataUI CurrentExercise => _state.CurrentExercise;

        public TrainingPlanPhaseDataUI CurrentPhase => _state.CurrentPhase;

        public string CurrentExerciseId => CurrentExercise?.Id;

        /// <summary>
        /// An active exercise saved for another week, day or workout type does not count, even when
        /// its exercise id matches.
        /// </summary>
        public bool IsCurrentExerciseActive =>
            _state.ActiveExercise != null && IsInCurrentWorkout(_state.ActiveExercise) && _state.ActiveExercise.ExerciseId == CurrentExerciseId;

        /// <summary>
        /// Hidden phases have empty exercise lists and are skipped, so the last exercise of phase 2
        /// counts as last when phase 3 is hidden.
        /// </summary>
        public bool IsCurrentExerciseLast => CurrentExercise != null && GetExercisePositionAfterCurrent() == null;

        public Task ClearState()
        {
            _state.CurrentWorkout = null;
            _state.CurrentWeekId = null;
            _state.CurrentDayId = null;
            _state.CurrentPhaseIndex = 0;
            _state.CurrentExerciseIndex = 0;
            // Replacing the list drops completed exercises of every workout, not just the loaded
            // one.
            _state.CompletedExercises = new List<ExerciseReference>();
            _state.ActiveExercise = null;
            _state.CurrentWorkoutType = TrainingWorkoutType.None;

            return Task.CompletedTask;
        }

        /// <summary>
        /// Both workout types load by the workout's schema id. Hidden phases keep their header
        /// but lose their exercises, so the member steps over them. Null when the fetch fails.
        /// </summary>
        public async Task<TrainingPlanWorkoutDataUI> GetWorkoutAsync(TrainingWorkoutType workoutType, string id, IEnumerable<TrainingPhasePosition> hidePhases = null)
        {
            // A null result leaves the state untouched, so the previously loaded workout stays
            // current.
            var data = await _tokenRefreshAssistant.AttemptWithTokenRefreshIfRequired(() => _trainingPlansClient.GetTrainingPlanWorkoutAsync(id, CancellationToken.None));
            if (data == null)
            {
                return null;
            }

            var workout = _mapper.Map<TrainingPlanWorkoutDataUI>(data);
            // A null hidePhases means no phase is hidden.
            var hidden = hidePhases?.ToList() ?? new List<TrainingPhasePosition>();

            // Phases are sorted by Position so that index 0 is the first phase the member does,
            // and a null list becomes empty.
            workout.Phases = (workout.Phases ?? new List<TrainingPlanPhaseDataUI>()).OrderBy(p => p.Position).ToList();
            foreach (var phase in workout.Phases)
            {
                // A hidden phase gets a fresh empty list, which GetExercisePositionAfterCurrent
                // steps over.
                phase.Exercises = hidden.Any(phase.IsInPhasePosition)
                    ? new List<TrainingPlanExerciseSummaryDataUI>()
                    : (phase.Exercises ?? new List<TrainingPlanExerciseSummaryDataUI>()).OrderBy(e => e.Position).ToList();
            }

            // A plan workout keeps whatever week and day ids were set beforehand through
            // SetCurrentWeek and SetCurrentDay.
            _state.CurrentWorkout = workout;
            _state.CurrentWorkoutType = workoutType;
            _state.CurrentPhaseIndex = 0;
            _state.CurrentExerciseIndex = 0;
            // An individual workout is keyed by its own id as the day with no week, so progress
            // saved for it is found again when the same id is loaded.
            if (workoutType == TrainingWorkoutType.Individual)
            {
                _state.CurrentWeekId = null;
                _state.CurrentDayId = id;
            }

            // Runs only after the week and day ids are settled, because IsInCurrentWorkout
            // compares each reference against them.
            var state = GetCurrentWorkoutState();
            foreach (var exercise in workout.Phases.SelectMany(p => p.Exercises))
            {
                exercise.IsComplete = state.CompletedExerciseIds.ContainsKey(exercise.Id);
                exercise.IsActive = state.CurrentExerciseId == exercise.Id;
            }

            // Resumes at the saved active exercise; without one the position stays at the first
            // exercise of the first phase.
            if (state.CurrentExerciseId != null)
            {
                SetCurrentExercise(state.CurrentExerciseId);
            }

            return workout;
        }

        /// <summary>
        /// Duplicate references for one exercise collapse into a single key, the later one winning;
        /// CurrentExerciseId stays null when the active exercise belongs to another workout.
        /// </summary>
        public CurrentWorkoutState GetCurrentWorkoutState()
        {
            var result = new CurrentWorkoutState();
            foreach (var completed in _state.CompletedExercises.Where(IsInCurrentWorkout))
            {
                result.CompletedExerciseIds[completed.ExerciseId] = completed;
            }

            if (_state.ActiveExercise != null && IsInCurrentWorkout(_state.ActiveExercise))
            {
                result.CurrentExerciseId = _state.ActiveExercise.ExerciseId;
            }

            return result;
        }

        public async Task<TrainingPlanExerciseDataUI> GetCurrentExerciseAsync()
        {
            var summary = CurrentExercise;
            if (summary == null)
            {
                return null;
            }

            // A failed fetch yields an empty object, so every field below then comes from the
            // summary.
            var data = await _tokenRefreshAssistant.AttemptWithTokenRefreshIfRequired(() => _trainingPlansClient.GetTrainingPlanExerciseAsync(summary.Id, CancellationToken.None));
            var exercise = data != null ? _mapper.Map<TrainingPlanExerciseDataUI>(data) : new TrainingPlanExerciseDataUI();

            // The summary the workout listed fills what the exercise call left out.
            exercise.Id = exercise.Id ?? summary.Id;
            exercise.Name = exercise.Name ?? summary.Name;
            exercise.SmallGifUrl = exercise.SmallGifUrl ?? summary.SmallGifUrl;
            exercise.LargeGifUrl = exercise.LargeGifUrl ?? summary.LargeGifUrl;
            // Both values are the 1-based index within the current phase, overwriting the fetched
            // ones; index 2 gives 3.
            exercise.Position = _state.CurrentExerciseIndex + 1;
            exercise.OrderNumber = _state.CurrentExerciseIndex + 1;
            // Summary sets are used only when the detail has none, and each copied set carries its
            // targets alone.
            exercise.Sets = exercise.Sets ?? summary.Sets?.Select(s => new SetDataUI { Targets = s.Targets?.ToList() }).ToList();
            exercise.Instructions = new ExerciseInstructions(exercise.Steps);
            // Built last, so it sees the settled Sets.
            exercise.Breakdown = BuildBreakdown(exercise);

            return exercise;
        }

        /// <summary>
        /// Does nothing without a current exercise; the duplicate check is limited to the loaded
        /// workout, so the same exercise id in another week or day is recorded separately.
        /// </summary>
        public void SetCurrentExerciseComplete()
        {
            var reference = CreateReference(CurrentExerciseId);
            if (reference == null)
            {
                return;
            }

            if (!_state.CompletedExercises.Any(c => IsInCurrentWorkout(c) && c.ExerciseId == reference.ExerciseId))
            {
                _state.CompletedExercises.Add(reference);
            }

            if (CurrentExercise != null)
            {
                CurrentExercise.IsComplete = true;
            }
        }

        /// <summary>
        /// At the last exercise the position and the active exercise stay as they are.
        /// </summary>
        public void MoveOnToNextExercise()
        {
            var next = GetExercisePositionAfterCurrent();
            if (next == null)
            {
                return;
            }

            SetPosition(next.Value.phaseIndex, next.Value.exerciseIndex);
        }

        public void SetCurrentWeek(string id) => _state.CurrentWeekId = id;

        public void SetCurrentDay(string id) => _state.CurrentDayId = id;

        /// <summary>
        /// The first phase holding the id wins; an unknown id leaves the position unchanged.
        /// </summary>
        public void SetCurrentExercise(string id)
        {
            var phases = CurrentWorkout?.Phases;
            if (phases == null)
            {
                return;
            }

            for (var phaseIndex = 0; phaseIndex < phases.Count; phaseIndex++)
            {
                var exerciseIndex = phases[phaseIndex].Exercises?.FindIndex(e => e.Id == id) ?? -1;
                if (exerciseIndex >= 0)
                {
                    SetPosition(phaseIndex, exerciseIndex);
                    return;
                }
            }
        }

        /// <summary>
        /// The old exercise loses IsActive before the indexes move, and the new one gains it
        /// afterwards; ActiveExercise is rebuilt for the new exercise, or null when there is none.
        /// </summary>
        private void SetPosition(int phaseIndex, int exerciseIndex)
        {
            if (CurrentExercise != null)
            {
                CurrentExercise.IsActive = false;
            }

            _state.CurrentPhaseIndex = phaseIndex;
            _state.CurrentExerciseIndex = exerciseIndex;
            _state.ActiveExercise = CreateReference(CurrentExerciseId);

            if (CurrentExercise != null)
            {
                CurrentExercise.IsActive = true;
            }
        }

        /// <summary>
        /// The next exercise in this phase, else the first of the next phase that has any.
        /// </summary>
        private (int phaseIndex, int exerciseIndex)? GetExercisePositionAfterCurrent()
        {
            var phases = CurrentWorkout?.Phases;
            if (phases == null)
            {
                return null;
            }

            // With 3 exercises in the phase, index 1 moves to index 2; index 2 falls through to
            // the later phases.
            if (_state.CurrentExerciseIndex + 1 < (CurrentPhase?.Exercises?.Count ?? 0))
            {
                return (_state.CurrentPhaseIndex, _state.CurrentExerciseIndex + 1);
            }

            // Empty phases are skipped: from phase 0 with phase 1 hidden and phase 2 filled, the
            // result is (2, 0).
            for (var phaseIndex = _state.CurrentPhaseIndex + 1; phaseIndex < phases.Count; phaseIndex++)
            {
                if (phases[phaseIndex].Exercises?.Any() == true)
                {
                    return (phaseIndex, 0);
                }
            }

            return null;
        }

        /// <summary>
        /// A null id gives null, which SetPosition stores as no active exercise and
        /// SetCurrentExerciseComplete treats as nothing to record.
        /// </summary>
        private ExerciseReference CreateReference(string exerciseId) =>
            exerciseId == null
                ? null
                : new ExerciseReference
                {
                    WorkoutType = _state.CurrentWorkoutType,
                    WeekId = _state.CurrentWeekId,
                    DayId = _state.CurrentDayId,
                    ExerciseId = exerciseId
                };

        /// <summary>
        /// All three ids must match; two null week ids compare equal, as they do for individual
        /// workouts.
        /// </summary>
        private bool IsInCurrentWorkout(ExerciseReference reference) =>
            reference.WorkoutType == _state.CurrentWorkoutType
            && reference.WeekId == _state.CurrentWeekId
            && reference.DayId == _state.CurrentDayId;

        /// <summary>
        /// One group per set in position order: the set's item, then (except after the last set)
        /// a rest item when the set has a rest.
        /// </summary>
        private ExerciseBreakdown BuildBreakdown(TrainingPlanExerciseDataUI exercise)
        {
            var groups = new List<ExerciseBreakdownGroup>();
            // Sets are numbered by their sorted order, not by their Position value: positions 4
            // and 7 become sets 1 and 2.
            var sets = (exercise.Sets ?? new List<SetDataUI>()).OrderBy(s => s.Position).ToList();
            // Rest items use the same item type as the sets they follow.
            var itemType = exercise.IsInterval ? ExerciseBreakdownItemType.Interval : ExerciseBreakdownItemType.Set;

            for (var index = 0; index < sets.Count; index++)
            {
                var set = sets[index];
                // Without a "setFormat" translation the title is only the number, e.g. "2" for the
                // second set.
                var setTitle = string.Format(Translate("setFormat") ?? "{0}", index + 1);
                var targets = (set.Targets ?? new List<TrainingPlanTargetDataUI>()).OrderBy(t => t.Position).ToList();

                var group = new ExerciseBreakdownGroup { Title = setTitle };
                // Each target's title is translated by its name, falling back to the name, and its
                // value gets the unit appended when there is one, e.g. "12 kg".
                group.Items.Add(new ExerciseBreakdownItem
                {
                    Type = itemType,
                    Description = setTitle,
                    DurationSecs = GetSetDuration(set, targets),
                    Items = targets.Select(t => new ExerciseBreakdownSubItem
                    {
                        Type = t.Name,
                        Title = Translate(t.Name) ?? t.Name,
                        Value = string.IsNullOrEmpty(t.Unit) ? t.Value : $"{t.Value} {t.Unit}"
                    }).ToList()
                });

                // Three sets with 60 seconds of rest each produce rest items after sets 1 and 2
                // only.
                if (set.RestInSeconds > 0 && index < sets.Count - 1)
                {
                    var restTitle = Translate("RestDescription") ?? WellKnownTrainingTargets.Rest;
                    group.Items.Add(new ExerciseBreakdownItem
                    {
                        Type = itemType,
                        IsRest = true,
                        Description = restTitle,
                        DurationSecs = set.RestInSeconds,
                        Items = new List<ExerciseBreakdownSubItem>
                        {
                            new ExerciseBreakdownSubItem { Type = WellKnownTrainingTargets.Rest, Title = restTitle, Value = set.RestInSeconds.ToString() }
                        }
                    });
                }

                groups.Add(group);
            }

            return new ExerciseBreakdown(groups, exercise.IsTimedExercise);
        }

        /// <summary>
        /// The set's own length, else its duration target.
        /// </summary>
        private static int GetSetDuration(SetDataUI set, IEnumerable<TrainingPlanTargetDataUI> targets)
        {
            // The set's own length wins; otherwise the duration target, matched by name ignoring
            // case, must hold a plain integer: "45" gives 45, while "45s" or no target gives 0.
            if (set.DurationInSeconds > 0)
            {
                return set.DurationInSeconds;
            }

            var duration = targets.FirstOrDefault(t => string.Equals(t.Name, WellKnownTrainingTargets.Duration, System.StringComparison.InvariantCultureIgnoreCase));
            return int.TryParse(duration?.Value, out var seconds) ? seconds : 0;
        }

        /// <summary>
        /// Callers supply a fallback with ?? in case the lookup returns null.
        /// </summary>
        private string Translate(string key) => _translationService.GetTranslation(key, ExercisePageText, ignoreError: true);
    }
}
