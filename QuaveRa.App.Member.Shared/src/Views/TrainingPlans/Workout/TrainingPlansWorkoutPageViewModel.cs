/*
 * Drives a workout page that lists a workout's phases and exercises, for either a training-plan
 * workout or an individual workout. OnInitializeAsync reads the navigation arguments and the
 * member's warm-up and cool-down hiding settings, then calls SetupWorkout to fetch the workout and
 * build Phases. When the user comes back from an exercise page, the already loaded phases are
 * refreshed from the training state manager instead of being fetched again. Collapsing or
 * expanding a phase re-fetches the workout and saves the new hiding choice to the member settings.
 * Completing the workout marks it done through the plan or individual service, then navigates
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Events.TrainingPlans;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.PopupDialog.Models;
using QuaveRa.App.Member.Shared.Services.Training;
using QuaveRa.App.Member.Shared.States;
using QuaveRa.Api.Contracts.Interfaces;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Providers.MemberSettings;
using Prism.Navigation;
using QuaveRa.Training.Api.Gateway;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Workout
{
    [ResourceClass(Category = "TrainingPlansWorkoutPageText")]
    public class TrainingPlansWorkoutPageViewModel : TrainingPlansViewModelBase
    {
        private readonly IIndividualWorkoutsService _individualWorkoutsService;
        private readonly ITrainingStateManager _trainingStateManager;
        private readonly IConnectionService _connectionService;
        /// <summary>
        /// Selects the plan branch or the individual branch in loading and completion, and feeds
        /// into IsFavouritesEnabled.
        /// </summary>
        private TrainingWorkoutType _workoutType;
        private readonly ITranslationService _translationService;
        private readonly IMemberSettingsProvider _memberSettingsProvider;
        /// <summary>
        /// The workout returned by the state manager in SetupWorkout. Its Id is reused when
        /// refreshing after back navigation.
        /// </summary>
        private TrainingPlanWorkoutDataUI _trainingPlanWorkout;
        private bool _isWarmingUpHidden;
        private bool _isCoolingDownHidden;
        private bool _isFavouritesEnabled;
        private WorkoutUI _workout;
        private TrainingPlanGoalDataUI _trainingPlanGoal;
        private IndividualWorkoutSummary _individualWorkout;
        private FitnessTagData _selectedCategory;
        private IEnumerable<TrainingPlanPhaseDataUI> _phases;

        /// <summary>
        /// Dialog texts shown by PhaseOnExpandedToggled when a phase is collapsed.
        /// </summary>
        [ResourceString]
        private string _tipDialogTitle;

        [ResourceString]
        private string _promptButtonTitle;

        [ResourceString]
        private string _coolingDownPromptMessage;

        [ResourceString]
        private string _warmingUpPromptMessage;

        /// <summary>
        /// Mirrors the member's TrainingHideWarmingUp setting. It decides which phases SetupWorkout
        /// asks to hide and which phases start expanded.
        /// </summary>
        private bool _hideWarmingUp
        {
            get => _isWarmingUpHidden;
            set => SetProperty(ref _isWarmingUpHidden, value);
        }

        /// <summary>
        /// Same as _hideWarmingUp, but for the TrainingHideCoolingDown setting.
        /// </summary>
        private bool _hideCoolingDown
        {
            get => _isCoolingDownHidden;
            set => SetProperty(ref _isCoolingDownHidden, value);
        }

        public bool IsFavouritesEnabled
        {
            get => _isFavouritesEnabled;
            set => SetProperty(ref _isFavouritesEnabled, value);
        }

        public TrainingPlansWorkoutPageViewModel(
                IIndividualWorkoutsService individualWorkoutsService,
                ITrainingPlanService trainingPlanService,
                ITrainingStateManager trainingStateManager,
                ITranslationService translationService,
                IMemberSettingsProvider memberSettingsProvider,
                IConnectionService connectionService,
                IViewModelBaseServices baseViewModelServices)
                : base(trainingPlanService, baseViewModelServices)
        {
            _individualWorkoutsService = individualWorkoutsService;
            _trainingStateManager = trainingStateManager;
            _connectionService = connectionService;
            _translationService = translationService;
            _memberSettingsProvider = memberSettingsProvider;

            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            OnHardwareBackButton = BackCommand;
            
            // The three action commands are disabled while IsBusy is true. ObservesProperty
            // re-queries CanExecute whenever IsBusy changes, which blocks double taps during an
            // operation.
            WorkoutCompleteCommand = HandledByPrismAsync(WorkoutComplete, () => !IsBusy)
                .ObservesProperty(() => IsBusy);

            FavouriteTappedCommand = HandledByPrismAsync(FavouriteTappedAsync, () => !IsBusy)
                .ObservesProperty(() => IsBusy);

            WorkoutSelectedCommand = HandledByPrismAsync<TrainingPlanExerciseSummaryDataUI>(ExerciseTappedAsync,
                     item => !IsBusy)
                .ObservesProperty(() => IsBusy);
        }

        private async Task ExerciseTappedAsync(TrainingPlanExerciseSummaryDataUI exercise)
        {
            // IsBusy is reset in finally, so the commands become usable again even if navigation
            // fails.
            IsBusy = true;

            try
            {
                // Stores the tapped exercise as current in the shared state manager before opening
                // the exercise page modally.
                _trainingStateManager.SetCurrentExercise(exercise.Id);

                await  OnNavigateModalRequest("TrainingPlansExercisePage");
            }
            finally
            {
                IsBusy = false;

            }
        }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            // Without the "trainingPlanWorkoutData" argument nothing is loaded, but
            // IsFavouritesEnabled is still evaluated below.
            if (parameters.TryGetValue("trainingPlanWorkoutData",
                out WorkoutPageParameters args))
            {
                var settings = await _memberSettingsProvider.GetSettingsAsync();
                _hideWarmingUp = settings.TrainingHideWarmingUp;
                _hideCoolingDown = settings.TrainingHideCoolingDown;

                WorkoutType = args.WorkoutType;

                // Plan workouts arrive with a ready WorkoutUI and need the selected goal for
                // completion. For an individual workout, a WorkoutUI is built from its summary,
                // with the summary's WorkoutId as SchemaId.
                if (WorkoutType == TrainingWorkoutType.Plan)
                {
                    SelectedGoal = await TrainingPlanService.GetSelectedGoalAsync();
                    Workout = args.Workout;
                }
                else
                {
                    SelectedCategory = args.IndividualWorkoutCategory;
                    IndividualWorkout = args.IndividualWorkoutSummary;

                    Workout = new WorkoutUI
                    {
                        SchemaId = args.IndividualWorkoutSummary.WorkoutId,
                        DurationInMinutes = args.IndividualWorkoutSummary.DurationInMinutes,
                        AverageKiloCalories = args.IndividualWorkoutSummary.AverageKiloCalories,
                        TotalExercises = args.IndividualWorkoutSummary.TotalExercises,
                        Completed = args.IndividualWorkoutSummary.IsCompleted
                    };
                }

                await SetupWorkout(Workout.SchemaId, false);
            }

            // Favourites are offered only when the feature switch is on and the workout is an
            // individual one.
            IsFavouritesEnabled = FeatureSwitchProvider.Training.IndividualWorkouts.EnableFavourites &&
                                  WorkoutType == TrainingWorkoutType.Individual;
        }

        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            if (parameters.GetNavigationMode() == NavigationMode.Back)
            {
                // Re-setup the workout while navigating back in order to refresh the state of each phase/exercise
                await SetupWorkout(_trainingPlanWorkout.Id, true);
            }
        }

        public TrainingWorkoutType WorkoutType
        {
            get => _workoutType;
            set => SetProperty(ref _workoutType, value);
        }

        public WorkoutUI Workout
        {
            get => _workout;
            private set => SetProperty(ref _workout, value);
        }

        public TrainingPlanGoalDataUI SelectedGoal
        {
            get => _trainingPlanGoal;
            private set => SetProperty(ref _trainingPlanGoal, value);
        }

        public IndividualWorkoutSummary IndividualWorkout
        {
            get => _individualWorkout;
            set => SetProperty(ref _individualWorkout, value);
        }

        public FitnessTagData SelectedCategory
        {
            get => _selectedCategory;
            private set => SetProperty(ref _selectedCategory, value);
        }

        public ICommand WorkoutCompleteCommand { get; }
        public ICommand WorkoutSelectedCommand { get; }
        public ICommand FavouriteTappedCommand { get; }

        public IEnumerable<TrainingPlanPhaseDataUI> Phases
        {
            get => _phases;
            private set => SetProperty(ref _phases, value);
        }

        private void ScrollToCurrentExercise()
        {
            if (!_trainingStateManager.IsCurrentExerciseActive)
            {
                return;
            }

            // A ScrollToExercise message targets the current exercise by id. For the last
            // exercise, a ScrollToEndMessage is sent instead. Nothing is published when no
            // exercise is active.
            var args = !_trainingStateManager.IsCurrentExerciseLast
                    ? new ScrollToExercise {ExerciseId = _trainingStateManager.CurrentExerciseId}
                    : (PubSubEventArgs)new ScrollToEndMessage();
            EventAggregator.GetEvent<TrainingPlanUiEvent>().Publish(args);
        }

        private async Task WorkoutComplete()
        {
            IsBusy = true;

            try
            {
                // Any type other than Individual goes through the plan completion path.
                if (WorkoutType == TrainingWorkoutType.Individual)
                {
                    await IndividualWorkoutComplete();
                }
                else
                {
                    await PlanWorkoutComplete();
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task FavouriteTappedAsync()
        {
            // The service returns the updated summary, which replaces IndividualWorkout so the UI
            // reflects the new favourite state. This method does not set IsBusy itself.
            IndividualWorkout = await _individualWorkoutsService.ToggleFavouriteStatusAsync(IndividualWorkout);
        }

        private async Task PlanWorkoutComplete()
        {
            // The workout is marked complete before navigating back. The back navigation carries
            // RefreshData = true.
            await TrainingPlanService.MarkWorkoutComplete(Workout, SelectedGoal);
            var parameters = new NavigationParameters {{"RefreshData", true}};

            await OnNavigateBackRequest(parameters);
        }

        private async Task IndividualWorkoutComplete()
        {
            // The summary returned by the service replaces IndividualWorkout before navigating
            // back with RefreshData = true.
            IndividualWorkout = await _individualWorkoutsService.MarkWorkoutComplete(IndividualWorkout);
            var parameters = new NavigationParameters {{"RefreshData", true}};

            await OnNavigateBackRequest(parameters);
        }

        /// <summary>
        /// With setupFromNavigatingBack false, the workout is fetched and Phases is rebuilt. With
        /// true, the flags of the existing Phases are recomputed from the state manager's current
        /// workout state. Both paths then mark the next-up exercise and scroll to the current one.
        /// </summary>
        private async Task SetupWorkout(string id, bool setupFromNavigatingBack)
        {
            // Without internet, the method sets IsInternetAvailable to false and returns before
            // the loading flag is raised, so Phases keeps its previous value.
            if (!_connectionService.InternetAccessAvailable())
            {
                IsInternetAvailable = false;
                return;
            }

            IsLoadingTrainingPlanData = true;
            
            try
            {
                if (!setupFromNavigatingBack)
                {
                    // Tells the state manager which phase positions to hide, based on the two
                    // settings flags.
                    var hiddenPhases = new List<TrainingPhasePosition>();

                    if (_hideWarmingUp)
                    {
                        hiddenPhases.Add(TrainingPhasePosition.WarmingUp);
                    }

                    if (_hideCoolingDown)
                    {
                        hiddenPhases.Add(TrainingPhasePosition.CoolingDown);
                    }

                    _trainingPlanWorkout = await _trainingStateManager.GetWorkoutAsync(WorkoutType, id, hiddenPhases);

                    // A null workout is treated the same as missing connectivity.
                    if (_trainingPlanWorkout == null)
                    {
                        IsLoadingTrainingPlanData = false;
                        IsInternetAvailable = false;

                        return;
                    }

                    // Phases are sorted by Position, so the next-up search below walks warm-up,
                    // training and cool-down in position order.
                    var phases = _trainingPlanWorkout.Phases.OrderBy(w => w.Position).ToList();

                    // Expand and collapse behaviour is set up only when exactly three phases come
                    // back. Example: with _hideWarmingUp true and _hideCoolingDown false, the
                    // warm-up phase starts collapsed while training and cool-down start expanded.
                    // The collapsed warm-up's exercises are cleared if CanExpand is true.
                    if (phases.Count == 3)
                    {
                        foreach (var phase in phases)
                        {
                            phase.ExpandingEnabled = true;
                            phase.IsExpanded = phase.IsInPhasePosition(TrainingPhasePosition.Training) ||
                                  (phase.IsInPhasePosition(TrainingPhasePosition.WarmingUp) && !_hideWarmingUp) ||
                                  (phase.IsInPhasePosition(TrainingPhasePosition.CoolingDown) && !_hideCoolingDown);

                            if (phase.CanExpand && !phase.IsExpanded)
                            {
                                phase.Exercises.Clear();
                            }
                            // Toggling any of these phases calls PhaseOnExpandedToggled, which
                            // reloads the workout.
                            phase.OnExpandedToggled += PhaseOnExpandedToggled;
                        }
                    }

                    foreach (var exercise in phases.SelectMany(p => p.Exercises))
                    {
                        // Reset default state first
                        exercise.IsNextUp = false;
                    }

                    Phases = phases;
                }
                else
                {
                    var workoutState = _trainingStateManager.GetCurrentWorkoutState();

                    foreach (var exercise in Phases.SelectMany(p => p.Exercises))
                    {
                        // Reset default state first
                        exercise.IsNextUp = false;
                        // An exercise counts as complete when its id is a key of
                        // CompletedExerciseIds. It is active only when its id equals
                        // CurrentExerciseId.
                        exercise.IsComplete = workoutState.CompletedExerciseIds.ContainsKey(exercise.Id);
                        exercise.IsActive = workoutState.CurrentExerciseId == exercise.Id;
                    }
                }

                // For a completed workout no exercise is flagged next up, because every IsNextUp
                // was reset just above. Example: if every exercise in warm-up is complete and the
                // second training exercise is the first incomplete one, that exercise gets
                // IsNextUp.
                if (!Workout.Completed)
                {
                    // Select the first non complete exercise from all the phases in a single operation
                    var nextUp = Phases
                        .SelectMany(p => p.Exercises.Where(e => !e.IsComplete))
                        .FirstOrDefault();

                    if (nextUp != null)
                    {
                        nextUp.IsNextUp = true;
                    }
                }

                ScrollToCurrentExercise();
            }
            finally
            {
                IsLoadingTrainingPlanData = false;
            }
        }

        /// <summary>
        /// The value argument is the new expanded state. Phase 1 maps to warm-up and phase 3 to
        /// cool-down. Any other phase number leaves both flags unchanged but still triggers the
        /// reload.
        /// </summary>
        private async void PhaseOnExpandedToggled(bool value, int phase)
        {
            if (!value)
            {
                // The tip dialog appears only when a phase is collapsed, and it is awaited before
                // the reload starts.
                var description = phase == 1 ? _warmingUpPromptMessage : _coolingDownPromptMessage;

                await PopupDialogService.AlertAsync(_tipDialogTitle, description, _promptButtonTitle, DialogIcons.Info);
            }

            if (phase == 1)
            {
                _hideWarmingUp = !value;
            }
            else if (phase == 3)
            {
                _hideCoolingDown = !value;
            }

            // Phases is cleared before re-running SetupWorkout, which rebuilds it with the new
            // expansion rules.
            Phases = null;

            await SetupWorkout(Workout.SchemaId, false);
            // The hiding choice is saved only after SetupWorkout has finished, and it becomes the
            // default for the next opening of a workout page.
            await _memberSettingsProvider.UpdateSettingsAsync(s =>
            {
                s.TrainingHideWarmingUp = _hideWarmingUp;
                s.TrainingHideCoolingDown = _hideCoolingDown;
            });
        }
    }
}
