/*
 * Drives one exercise screen of a training plan workout. It loads the state manager's current
 * exercise, steps through its breakdown items, runs a countdown for timed items and rests, and
 * builds the texts the page binds to. Control enters through OnNavigatedToAsync, which calls
 * InitialiseExerciseFromService, and then through the commands. The main button starts a
 * countdown, marks an untimed group as started, or advances to the next breakdown item, which can
 * complete the exercise and load the next one. A 100 ms timer tick compares the business clock
 * with CountdownEndTime, updates TimeRemaining, flips the status to Expired and ends its run once
 * the status is back to Ready. Breakdown is shared and changed in place, so after each state
 * change SetupExerciseText rebuilds every text property from Breakdown, CountdownStatus and
 * TimeRemaining.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Navigation;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Events;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.App.Member.Shared.Services.Training;
using QuaveRa.App.Member.Shared.States;
using QuaveRa.App.Member.Shared.WellKnown;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Exercise
{
    [ResourceClass(Category = "TrainingPlansExercisePageText")]
    public class TrainingPlansExercisePageViewModel : TrainingPlansViewModelBase
    {
        /// <summary>
        /// Key under which the current exercise id is sent with each feedback tracking event.
        /// </summary>
        private const string TrackingExerciseKey = "exerciseId";
        /// <summary>
        /// Upper bound on how many secondary targets GetTargetsDescription lists; any after the
        /// third are dropped.
        /// </summary>
        private const int MaxTargetsForDisplay = 3;
        private readonly ITrainingStateManager _trainingStateManager;
        private readonly IDisplayService _displayService;
        private readonly ITimerService _timerService;
        private readonly IDateProvider _dateProvider;
        /// <summary>
        /// Fixed at construction and used only as the zero point of the Expired flash, so the
        /// on/off phase counts from when this view model was created, not from when the countdown
        /// expired.
        /// </summary>
        private readonly DateTime _flashReferenceTime;
        /// <summary>
        /// True while a tick callback started by StartCountdown is still running; TimerTick clears
        /// it in Ready or unknown states, so a later StartCountdown registers a fresh timer instead
        /// of a second one.
        /// </summary>
        private bool _timerRunning;
        /// <summary>
        /// Set from each loaded exercise; GetNextExercise finds the current exercise by this id,
        /// and tracking events send it.
        /// </summary>
        private string _exerciseId;
        /// <summary>
        /// Display sleep setting captured on activation and put back on deactivation.
        /// </summary>
        private bool _originalSleepEnabled;

        private DateTime _countdownEndTime;
        private TimeSpan _countdownPeriod;
        private TimeSpan _timeRemaining;
        private ExerciseBreakdown _breakdown;
        private ExerciseInstructions _instructions;
        private TrainingCountdownState _countdownStatus;
        private string _targetsDescription;
        private bool _timerValueActive;
        private TrainingPlanFeedbackState _feedbackState;
        private int _selectedTabIndex;
        private string _gifSource;
        private string _nextExerciseName;
        private string _groupTitle;
        private string _nextUpText;
        private string _timerValue;
        private string _breakdownDescription;
        private string _phaseTitle;
        private string _exercisePositionInPlan;
        private string _currentExerciseName;
        private string _mainButtonText;

        /// <summary>
        /// Texts used by the formatting methods below; _targetItemFormat takes title then value,
        /// and _groupTitleFormat takes the one-based group number then the group count.
        /// </summary>
        [ResourceString] private readonly string _targetItemFormat = null;
        [ResourceString] private readonly string _targetItemJoin = null;
        [ResourceString] private readonly string _totalReps = null;
        [ResourceString] private readonly string _timeFormat = null;
        [ResourceString] private readonly string _buttonTextStartExercise = null;
        [ResourceString] private readonly string _buttonTextFinishExercise = null;
        [ResourceString] private readonly string _buttonTextExerciseComplete = null;
        [ResourceString] private readonly string _buttonTextSkipRest = null;
        [ResourceString] private readonly string _nextUpWorkoutComplete = null;
        [ResourceString] private readonly string _nextUpFormat = null;
        [ResourceString] private readonly string _setFormat = null;
        [ResourceString] private readonly string _groupTitleFormat = null;

        /// <summary>
        /// Business-clock moment at which the running countdown reaches zero; TimerTick measures
        /// remaining time against it, and resume recomputes it from the frozen TimeRemaining.
        /// </summary>
        private DateTime CountdownEndTime
        {
            get => _countdownEndTime;
            set
            {
                if (DateTime.Equals(_countdownEndTime, value)) return;
                _countdownEndTime = value;
                OnPropertyChanged(nameof(CountdownEndTime));
            }
        }

        /// <summary>
        /// Full length of the current countdown, taken from the current item's DurationSecs;
        /// ResetCountdown copies it into TimeRemaining. The setter also notifies
        /// CountdownPeriodSeconds, which is derived from it.
        /// </summary>
        private TimeSpan CountdownPeriod
        {
            get => _countdownPeriod;
            set
            {
                if (TimeSpan.Equals(_countdownPeriod, value)) return;
                _countdownPeriod = value;
                OnPropertyChanged(nameof(CountdownPeriodSeconds));
                OnPropertyChanged(nameof(CountdownPeriod));
            }
        }

        /// <summary>
        /// Time left; TimerTick updates it only while counting down, so it stays frozen while
        /// paused.
        /// </summary>
        private TimeSpan TimeRemaining
        {
            get => _timeRemaining;
            set
            {
                if (TimeSpan.Equals(_timeRemaining, value)) return;
                _timeRemaining = value;
                OnPropertyChanged(nameof(TimeRemainingSeconds));
                OnPropertyChanged(nameof(TimeRemaining));
            }
        }

        /// <summary>
        /// Reset is offered once a countdown has been started, whether running or expired, but not
        /// when Ready or Paused.
        /// </summary>
        private bool IsResetActive => CountdownStatus == TrainingCountdownState.CountingDown || CountdownStatus == TrainingCountdownState.Expired;
        /// <summary>
        /// Pause is never offered on a rest item, only on a running non-rest countdown.
        /// </summary>
        private bool IsPauseActive => !IsRestActive && CountdownStatus == TrainingCountdownState.CountingDown;

        /// <summary>
        /// Breakdown is also changed in place through MoveToNextItem, Reset and
        /// IsCurrentGroupStarted, and this setter notifies only when a different object is
        /// assigned, so handlers raise IsRestActive themselves after in-place changes.
        /// </summary>
        public ExerciseBreakdown Breakdown
        {
            get => _breakdown;
            set
            {
                if (Equals(_breakdown, value)) return;
                _breakdown = value;
                OnPropertyChanged(nameof(IsTimedBreakdown));
                OnPropertyChanged(nameof(NextUpState));
                OnPropertyChanged(nameof(IsRestActive));
                OnPropertyChanged(nameof(IsPauseActive));
                OnPropertyChanged(nameof(CurrentAction));
                OnPropertyChanged(nameof(Breakdown));
            }
        }

        public ExerciseInstructions Instructions
        {
            get => _instructions;
            private set
            {
                if (Equals(_instructions, value)) return;
                _instructions = value;
                OnPropertyChanged(nameof(Instructions));
            }
        }

        /// <summary>
        /// A status change notifies every property derived from it, including IsResetActive and
        /// IsPauseActive, which ResetCommand and PauseCommand observe for CanExecute.
        /// </summary>
        public TrainingCountdownState CountdownStatus
        {
            get => _countdownStatus;
            set
            {
                if (_countdownStatus == value) return;
                _countdownStatus = value;
                OnPropertyChanged(nameof(IsResetActive));
                OnPropertyChanged(nameof(IsPauseActive));
                OnPropertyChanged(nameof(IsCountdownPaused));
                OnPropertyChanged(nameof(NextUpState));
                OnPropertyChanged(nameof(IsRestActive));
                OnPropertyChanged(nameof(CurrentAction));
                OnPropertyChanged(nameof(CountdownStatus));
            }
        }

        public string TargetsDescription
        {
            get => _targetsDescription;
            private set
            {
                if (string.Equals(_targetsDescription, value, StringComparison.Ordinal)) return;
                _targetsDescription = value;
                OnPropertyChanged(nameof(TargetsDescription));
            }
        }

        /// <summary>
        /// Truncated through int before widening, so a period of 90.7 seconds gives 90.0.
        /// </summary>
        public double CountdownPeriodSeconds => (int) CountdownPeriod.TotalSeconds;
        /// <summary>
        /// Truncated toward zero, so 12.9 seconds left reads as 12.
        /// </summary>
        public int TimeRemainingSeconds => (int) TimeRemaining.TotalSeconds;

        public bool TimerValueActive
        {
            get => _timerValueActive;
            private set
            {
                if (_timerValueActive == value) return;
                _timerValueActive = value;
                OnPropertyChanged(nameof(TimerValueActive));
            }
        }

        public TrainingPlanFeedbackState FeedbackState
        {
            get => _feedbackState;
            private set
            {
                if (_feedbackState == value) return;
                _feedbackState = value;
                OnPropertyChanged(nameof(FeedbackState));
            }
        }

        private string NextExerciseName
        {
            get => _nextExerciseName;
            set
            {
                if (string.Equals(_nextExerciseName, value, StringComparison.Ordinal)) return;
                _nextExerciseName = value;
                OnPropertyChanged(nameof(NextExerciseName));
            }
        }

        public string GroupTitle
        {
            get => _groupTitle;
            private set
            {
                if (string.Equals(_groupTitle, value, StringComparison.Ordinal)) return;
                _groupTitle = value;
                OnPropertyChanged(nameof(GroupTitle));
            }
        }

        public string NextUpText
        {
            get => _nextUpText;
            private set
            {
                if (string.Equals(_nextUpText, value, StringComparison.Ordinal)) return;
                _nextUpText = value;
                OnPropertyChanged(nameof(NextUpText));
            }
        }

        public string TimerValue
        {
            get => _timerValue;
            private set
            {
                if (string.Equals(_timerValue, value, StringComparison.Ordinal)) return;
                _timerValue = value;
                OnPropertyChanged(nameof(TimerValue));
            }
        }

        /// <summary>
        /// Backed by _breakdownDescription and filled from GetExerciseValue.
        /// </summary>
        public string ExerciseValue
        {
            get => _breakdownDescription;
            private set
            {
                if (string.Equals(_breakdownDescription, value, StringComparison.Ordinal)) return;
                _breakdownDescription = value;
                OnPropertyChanged(nameof(ExerciseValue));
            }
        }

        public int SelectedTabIndex
        {
            get => _selectedTabIndex;
            private set
            {
                if (_selectedTabIndex == value) return;
                _selectedTabIndex = value;
                OnPropertyChanged(nameof(BreakdownTabSelected));
                OnPropertyChanged(nameof(InstructionsTabSelected));
                OnPropertyChanged(nameof(SelectedTabIndex));
            }
        }

        public string PhaseTitle
        {
            get => _phaseTitle;
            private set
            {
                if (string.Equals(_phaseTitle, value, StringComparison.Ordinal)) return;
                _phaseTitle = value;
                OnPropertyChanged(nameof(PhaseTitle));
            }
        }

        public string ExercisePositionInPlan
        {
            get => _exercisePositionInPlan;
            set
            {
                if (string.Equals(_exercisePositionInPlan, value, StringComparison.Ordinal)) return;
                _exercisePositionInPlan = value;
                OnPropertyChanged(nameof(ExercisePositionInPlan));
            }
        }

        public string ExerciseName
        {
            get => _currentExerciseName;
            private set
            {
                if (string.Equals(_currentExerciseName, value, StringComparison.Ordinal)) return;
                _currentExerciseName = value;
                OnPropertyChanged(nameof(ExerciseName));
            }
        }

        public string GifSource
        {
            get => _gifSource;
            private set
            {
                if (string.Equals(_gifSource, value, StringComparison.Ordinal)) return;
                _gifSource = value;
                OnPropertyChanged(nameof(GifSource));
            }
        }

        public string MainButtonText
        {
            get => _mainButtonText;
            private set
            {
                if (string.Equals(_mainButtonText, value, StringComparison.Ordinal)) return;
                _mainButtonText = value;
                OnPropertyChanged(nameof(MainButtonText));
            }
        }

        public bool IsCountdownPaused => CountdownStatus == TrainingCountdownState.Paused;
        public bool IsTimedBreakdown => Breakdown?.IsTimedBreakdown ?? false;
        public bool IsRestActive => Breakdown?.IsCurrentItemRestItem ?? false;
        /// <summary>
        /// Index 1 is the breakdown tab and 0 the instructions tab, matching the two select
        /// commands.
        /// </summary>
        public bool BreakdownTabSelected => SelectedTabIndex == 1;
        public bool InstructionsTabSelected => SelectedTabIndex == 0;

        public DelegateCommand SelectBreakdownTabCommand { get; }
        public DelegateCommand SelectInstructionsTabCommand { get; }
        public DelegateCommand MainButtonCommand { get; }
        public DelegateCommand ResumeCommand { get; }
        public DelegateCommand ResetCommand { get; }
        public DelegateCommand PauseCommand { get; }
        public DelegateCommand SubmitPositiveFeedbackCommand { get; }
        public DelegateCommand SubmitNegativeFeedbackCommand { get; }

        public TrainingPlansExercisePageViewModel(IViewModelBaseServices baseViewModelServices, ITrainingStateManager trainingStateManager, ITrainingPlanService trainingPlanService, IDisplayService displayService, ITimerService timerService, IDateProvider dateProvider) : base(trainingPlanService, baseViewModelServices)
        {
            _displayService = displayService;
            _timerService = timerService;
            _dateProvider = dateProvider;
            _trainingStateManager = trainingStateManager;

            SelectBreakdownTabCommand = HandledByPrism(SelectBreakdownTab);
            SelectInstructionsTabCommand = HandledByPrism(SelectInstructionsTab);

            // OnHardwareBackButton receives the close command instance that exists at
            // construction.
            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
            OnHardwareBackButton = CloseCommand;

            SubmitPositiveFeedbackCommand = HandledByPrism(SubmitPositiveFeedback);
            SubmitNegativeFeedbackCommand = HandledByPrism(SubmitNegativeFeedback);
            // The main button is disabled until a breakdown is loaded and while a command or load
            // is running; ObservesProperty re-queries CanExecute when either value changes.
            MainButtonCommand = HandledByPrismAsync(MainButtonCommandHandlerAsync, () => Breakdown != null && !IsBusy).ObservesProperty(() => IsBusy).ObservesProperty(() => Breakdown);
            ResumeCommand = HandledByPrism(ResumeCommandHandler);
            // Reset and pause enablement follow IsResetActive and IsPauseActive, which the
            // CountdownStatus setter re-notifies.
            ResetCommand = HandledByPrismAsync(ResetCommandHandlerAsync).ObservesCanExecute(() => IsResetActive);
            PauseCommand = HandledByPrismAsync(PauseCommandHandlerAsync).ObservesCanExecute(() => IsPauseActive);

            // Starts Ready with IsBusy set, so the main button stays disabled until
            // InitialiseExerciseFromService clears IsBusy.
            CountdownStatus = TrainingCountdownState.Ready;
            FeedbackState = TrainingPlanFeedbackState.Pending;
            TimerValueActive = true;
            IsBusy = true;
            _flashReferenceTime = _dateProvider.GetCurrentBusinessDateTime();
        }

        /// <summary>
        /// Only a running countdown can be paused. CloseCommand stays cleared while paused, until
        /// ResumeCommandHandler builds a new close command.
        /// </summary>
        private Task PauseCommandHandlerAsync()
        {
            if (CountdownStatus == TrainingCountdownState.CountingDown)
            {
                CountdownStatus = TrainingCountdownState.Paused;
                CloseCommand = null;
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// For a set or timed item, reset marks the group as not started and returns to Ready, so
        /// the main button shows start text again. For a rest item, the rest countdown restarts at
        /// once from its full length.
        /// </summary>
        private Task ResetCommandHandlerAsync()
        {
            if (!IsRestActive)
            {
                Breakdown.IsCurrentGroupStarted = false;
                ResetCountdown();
            }
            else
            {
                ResetCountdown();
                StartCountdown();
            }

            SetupExerciseText();

            return Task.CompletedTask;
        }

        /// <summary>
        /// Timed items and rests go from Ready to CountingDown on the first press, and a later
        /// press advances whether the countdown is still running or has expired; a press while
        /// Paused does nothing. Untimed items need one press to mark the group started and a second
        /// to advance, so an untimed three-group breakdown takes six presses.
        /// </summary>
        private async Task MainButtonCommandHandlerAsync()
        {
            IsBusy = true;

            if (Breakdown.IsTimedBreakdown || IsRestActive)
            {
                switch (CountdownStatus)
                {
                    case TrainingCountdownState.Ready:
                        StartCountdown();
                        break;
                    case TrainingCountdownState.CountingDown:
                    case TrainingCountdownState.Expired:
                        await MoveBreakdownItemOnAsync();
                        break;
                }
            }
            else
            {
                if (!Breakdown.IsCurrentGroupStarted)
                {
                    Breakdown.IsCurrentGroupStarted = true;
                }
                else
                {
                    await MoveBreakdownItemOnAsync();
                }
            }
            
            // IsRestActive reads Breakdown, which may have changed in place, so its bindings are
            // refreshed here by hand.
            RaisePropertyChanged(nameof(IsRestActive));

            // Text properties are stored rather than derived, so they are rebuilt after every
            // state change.
            SetupExerciseText();

            IsBusy = false;
        }

        /// <summary>
        /// Pausing froze TimeRemaining, so the new end time is now plus what was left. With 25
        /// seconds left at pause, the countdown ends 25 seconds after resume, however long the
        /// pause lasted.
        /// </summary>
        private void ResumeCommandHandler()
        {
            CountdownEndTime = _dateProvider.GetCurrentBusinessDateTime().Add(TimeRemaining);
            CountdownStatus = TrainingCountdownState.CountingDown;
            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
        }

        private Dictionary<string, string> GetWorkoutParameters()
        {
            return new Dictionary<string, string>
            {
                {TrackingExerciseKey, _exerciseId}
            };
        }

        private void SubmitPositiveFeedback()
        {
            FeedbackState = TrainingPlanFeedbackState.Good;
            TrackingAppCenterService.TrackCustomEvent("TrainingPlansExercisePageViewModel - SubmitPositiveFeedback", GetWorkoutParameters());
        }

        private void SubmitNegativeFeedback()
        {
            FeedbackState = TrainingPlanFeedbackState.Bad;
            TrackingAppCenterService.TrackCustomEvent("TrainingPlansExercisePageViewModel - SubmitNegativeFeedback", GetWorkoutParameters());
        }

        private void SelectBreakdownTab()
        {
            SelectedTabIndex = 1;
        }

        private void SelectInstructionsTab()
        {
            SelectedTabIndex = 0;
        }

        /// <summary>
        /// Marks the exercise complete before checking IsCurrentExerciseLast; the last exercise
        /// navigates back instead of loading another. Otherwise the countdown is zeroed so the old
        /// item's time is not shown while the next exercise loads.
        /// </summary>
        private Task HandleExerciseComplete()
        {
            _trainingStateManager.SetCurrentExerciseComplete();
            if (_trainingStateManager.IsCurrentExerciseLast)
            {
                return OnNavigateBackRequest(null);
            }

            ClearCountdownToZero();
            _trainingStateManager.MoveOnToNextExercise();
            return InitialiseExerciseFromService();
        }

        /// <summary>
        /// Loads the state manager's current exercise into the bindable properties. The countdown
        /// is reset before the await, so a running timer sees Ready and ends its run. _exerciseId
        /// must be set before GetNextExercise, which searches by it.
        /// </summary>
        private async Task InitialiseExerciseFromService()
        {
            IsLoadingTrainingPlanData = true;
            IsBusy = true;

            ResetCountdown();
            var workout = _trainingStateManager.CurrentWorkout;
            var phase = _trainingStateManager.CurrentPhase;
            var exercise = await _trainingStateManager.GetCurrentExerciseAsync();
            _exerciseId = exercise.Id;

            var nextExercise = GetNextExercise(workout);

            GifSource = exercise.SmallGifUrl;
            PhaseTitle = phase.Name;
            // Formatted with the exercise's Position and its phase's exercise count, such as 3 and
            // 8.
            ExercisePositionInPlan = TranslationService.GetTranslation("ExercisePositionInWorkout", "TrainingPlansExercisePageText", true, new object[] {exercise.Position, phase.Exercises.Count});

            NextExerciseName = nextExercise?.Name;
            ExerciseName = exercise.Name;
            Instructions = exercise.Instructions;
            Breakdown = exercise.Breakdown;
            // Reset runs after assignment, so the setter's notifications fire before the reset;
            // SetupExerciseText below refreshes the texts from the reset state.
            Breakdown.Reset();

            // Only timed breakdowns take their countdown length from the current item, which is
            // the first one after the reset.
            if (IsTimedBreakdown)
            {
                SetTimerFromCurrentItem();
            }

            FeedbackState = TrainingPlanFeedbackState.Pending;

            SetupExerciseText();
            await ScrollPageToTop();

            IsBusy = false;
            IsLoadingTrainingPlanData = false;
        }

        /// <summary>
        /// Flattens all phases into one ordered list, so the next exercise can come from the
        /// following phase. Returns null after the very last exercise, which GetNextUpText shows as
        /// workout complete. First throws if _exerciseId is not in the workout.
        /// </summary>
        private TrainingPlanExerciseSummaryDataUI GetNextExercise(TrainingPlanWorkoutDataUI workout)
        {
            var exercises = workout.Phases.SelectMany(p => p.Exercises).ToList();
            var currentExercise = exercises.First(e => e.Id == _exerciseId);
            var currentIndex = exercises.IndexOf(currentExercise);
            return currentIndex < exercises.Count - 1 ? exercises[currentIndex + 1] : null;
        }

        /// <summary>
        /// Reads the current item's duration, for example 45 seconds, into CountdownPeriod, then
        /// resets so TimeRemaining also shows 45 and the status is Ready.
        /// </summary>
        private void SetTimerFromCurrentItem()
        {
            CountdownPeriod = TimeSpan.FromSeconds(Breakdown.CurrentItem.DurationSecs);
            ResetCountdown();
        }

        /// <summary>
        /// A new timer is registered only when none is running, so a restart does not double the
        /// ticks. The end time uses the full CountdownPeriod, not TimeRemaining, so starting always
        /// counts from the full length.
        /// </summary>
        private void StartCountdown()
        {
            if (!_timerRunning)
            {
                _timerService.StartTimer(TimeSpan.FromMilliseconds(100), TimerTick);
                _timerRunning = true;
            }

            CountdownStatus = TrainingCountdownState.CountingDown;
            CountdownEndTime = _dateProvider.GetCurrentBusinessDateTime() + CountdownPeriod;

            // ScrollPageToTop returns an already completed task, so it is not awaited here.
            ScrollPageToTop();
            
            // Starting any countdown also marks the current group as started, which CurrentAction
            // and NextUpState use to pick finish or next texts.
            Breakdown.IsCurrentGroupStarted = true;
        }

        private void ClearCountdownToZero()
        {
            // A zero period makes the following ResetCountdown show zero remaining.
            CountdownPeriod = new TimeSpan(0, 0, 0);
            ResetCountdown();
        }

        /// <summary>
        /// Returns to Ready with the full period showing; the timer also stops this way, because
        /// the next tick in Ready clears _timerRunning. TimerValueActive is forced on so a reset
        /// during the expired flash does not leave the timer text hidden.
        /// </summary>
        private void ResetCountdown()
        {
            TimerValueActive = true;
            TimeRemaining = CountdownPeriod;
            CountdownStatus = TrainingCountdownState.Ready;
        }

        /// <summary>
        /// The timer service calls this about every 100 ms, and the returned _timerRunning is
        /// handed back to it. Ready and unknown states end the run, Paused leaves TimeRemaining
        /// unchanged, and Expired only drives the flash.
        /// </summary>
        private bool TimerTick()
        {
            switch (CountdownStatus)
            {
                case TrainingCountdownState.Ready:
                    _timerRunning = false;
                    break;

                case TrainingCountdownState.Expired:
                    // Seconds is the seconds component of the elapsed time, so visibility
                    // alternates each second: 4.3 s elapsed gives 4, shown; 5.1 s gives 5, hidden;
                    // 61 s gives 1, hidden.
                    TimerValueActive = _dateProvider.GetCurrentBusinessDateTime().Subtract(_flashReferenceTime).Seconds % 2 == 0; // Flash on and off
                    break;

                case TrainingCountdownState.CountingDown:
                    // Remaining time is recomputed from the clock on each tick rather than
                    // decremented, so late or missed ticks cause no drift.
                    var timeRemaining = CountdownEndTime - _dateProvider.GetCurrentBusinessDateTime();

                    // At or past zero the status moves to Expired, and the shown value is clamped
                    // to zero so it never goes negative.
                    if (timeRemaining.TotalSeconds <= 0)
                    {
                        CountdownStatus = TrainingCountdownState.Expired;
                        TimeRemaining = new TimeSpan(0);
                    }
                    else
                    {
                        TimeRemaining = timeRemaining;
                    }

                    break;

                case TrainingCountdownState.Paused:
                    break;

                default:
                    _timerRunning = false;
                    break;
            }

            // The timer text is refreshed on every tick, including while paused or expired.
            TimerValue = GetTimerValue();

            return _timerRunning;
        }

        /// <summary>
        /// MoveToNextItem returns false when there is no further item, and the exercise is then
        /// completed. The countdown length is then taken from whatever item is current, and a rest
        /// item starts counting at once without a press.
        /// </summary>
        private async Task MoveBreakdownItemOnAsync()
        {
            if (!Breakdown.MoveToNextItem())
            {
                await HandleExerciseComplete();
            }

            SetTimerFromCurrentItem();

            if (IsRestActive)
            {
                StartCountdown();
            }
        }

        /// <summary>
        /// Publishes the scroll request through the event aggregator; the task is already complete
        /// when returned.
        /// </summary>
        private Task ScrollPageToTop()
        {
            EventAggregator.GetEvent<ScrollTimedExercisePageToTopMessageEvent>().Publish();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Chooses the main button's action. Completion comes first: the last exercise, with its
        /// group started, at the last breakdown item. A single group gives start exercise, finish
        /// exercise or skip rest. With several groups, a rest item gives skip rest, and otherwise
        /// the action is start or finish group, so group 2 of 3 that is not started and not a rest
        /// gives StartGroup.
        /// </summary>
        private TrainingAction CurrentAction
        {
            get
            {
                if (Breakdown == null)
                { 
                    return TrainingAction.None;

                }
                if (_trainingStateManager.IsCurrentExerciseLast 
                    && Breakdown.IsCurrentGroupStarted 
                    && Breakdown.AtLastBreakdownItem)
                {
                    return TrainingAction.Complete;
                }

                if (Breakdown.Groups.Count == 1) 
                {
                    return (Breakdown.IsCurrentGroupStarted ? (Breakdown.IsCurrentItemRestItem ? TrainingAction.SkipRest : TrainingAction.FinishExercise) : TrainingAction.StartExercise);
                }

                if (Breakdown.IsCurrentItemRestItem)
                {
                    return TrainingAction.SkipRest;
                }

                return Breakdown.IsCurrentGroupStarted ? (IsRestActive ? TrainingAction.SkipRest : TrainingAction.FinishGroup) : TrainingAction.StartGroup;
            }
        }

        /// <summary>
        /// Chooses what the next-up line names. Before an untimed group starts, or while a timed
        /// countdown is Ready, it is the exercise for single-group breakdowns and the group
        /// otherwise. Once running or started, at the last breakdown item it is completion on the
        /// last exercise and the next exercise elsewhere. Every other case gives Group.
        /// </summary>
        private TrainingNextUpState NextUpState
        {
            get
            {
                if (Breakdown == null)
                {
                    return TrainingNextUpState.None;
                }

                if ((!IsTimedBreakdown && !Breakdown.IsCurrentGroupStarted) 
                    || (IsTimedBreakdown && CountdownStatus == TrainingCountdownState.Ready))
                {
                    return Breakdown.Groups.Count == 1 ? TrainingNextUpState.Exercise : TrainingNextUpState.Group;
                }

                if (((IsTimedBreakdown || IsRestActive) && CountdownStatus == TrainingCountdownState.CountingDown) 
                    || (!IsTimedBreakdown && Breakdown.IsCurrentGroupStarted))
                {
                    if (Breakdown.AtLastBreakdownItem)
                    {
                        return _trainingStateManager.IsCurrentExerciseLast ? TrainingNextUpState.Complete : TrainingNextUpState.Exercise;
                    }
                }

                return TrainingNextUpState.Group;
            }
        }

        /// <summary>
        /// Each navigation to the page reloads from the state manager's current exercise; the
        /// navigation parameters are not read.
        /// </summary>
        public override Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            return InitialiseExerciseFromService();
        }

        /// <summary>
        /// Activation records the current sleep setting before disabling sleep, so deactivation
        /// restores whatever was set before. Deactivation also resets the countdown, which stops
        /// the timer at its next tick.
        /// </summary>
        protected override Task OnIsActiveChangedAsync()
        {
            if (IsActive)
            {
                _originalSleepEnabled = _displayService.SleepEnabled;
                _displayService.SleepEnabled = false;
            }
            else
            {
                ResetCountdown();
                _displayService.SleepEnabled = _originalSleepEnabled;
            }

            return base.OnIsActiveChangedAsync();
        }

        /// <summary>
        /// Each value goes through a setter that skips equal strings, so calling this often only
        /// notifies on real changes.
        /// </summary>
        private void SetupExerciseText()
        {
            ExerciseValue = GetExerciseValue();
            TimerValue = GetTimerValue();
            TargetsDescription = GetTargetsDescription();
            GroupTitle = GetGroupTitle();
            NextUpText = GetNextUpText();
            MainButtonText = GetMainButtonText();
        }

        /// <summary>
        /// Lists up to three targets of the current item, skipping the primary target and any rest
        /// entry, each formatted with title then value and joined with the join text. With a
        /// primary target and four others, only the first three others appear.
        /// </summary>
        private string GetTargetsDescription()
        {
            var primaryTarget = GetPrimaryTarget(Breakdown.CurrentItem);
            var targets = Breakdown.CurrentItem.Items.Where(t => t != primaryTarget && t.Type != WellKnownTrainingTargets.Rest).Take(MaxTargetsForDisplay)
                                   .Select(t => string.Format(_targetItemFormat, t.Title, t.Value));
            return string.Join(_targetItemJoin, targets);
        }

        /// <summary>
        /// Only breakdowns with more than one group get a title; the zero-based index is shown
        /// one-based, so index 1 of 3 groups formats with 2 and 3.
        /// </summary>
        private string GetGroupTitle()
        {
            return Breakdown.Groups.Count > 1 ? string.Format(_groupTitleFormat, Breakdown.CurrentGroupIndex + 1, Breakdown.Groups.Count) : null;
        }

        /// <summary>
        /// Timed breakdowns have no value text. Otherwise a reps target is formatted with the
        /// total-reps text; failing that, the first distance value is returned as is, or null if
        /// neither exists.
        /// </summary>
        private string GetBreakDownDescription()
        {
            if (Breakdown.IsTimedBreakdown)
            {
                return null;
            }

            var reps = Breakdown.CurrentItem.GetSubItemsOfType(WellKnownTrainingTargets.Reps).FirstOrDefault();
            if (reps != null)
            {
                return string.Format(_totalReps, reps.Value);
            }

            var distance = Breakdown.CurrentItem.GetSubItemsOfType(WellKnownTrainingTargets.Distance).FirstOrDefault();
            return distance?.Value;
        }

        private static ExerciseBreakdownSubItem GetPrimaryTarget(ExerciseBreakdownItem item)
        {
            // Duration trumps reps and distance
            return item.GetSubItemsOfType(WellKnownTrainingTargets.Duration).FirstOrDefault() 
                   ?? (item.GetSubItemsOfType(WellKnownTrainingTargets.Reps).FirstOrDefault() 
                       ?? item.GetSubItemsOfType(WellKnownTrainingTargets.Distance).FirstOrDefault());
        }

        /// <summary>
        /// None and unknown states give an empty line; Exercise falls back to the workout-complete
        /// text when there is no next exercise.
        /// </summary>
        private string GetNextUpText()
        {
            switch (NextUpState)
            {
                case TrainingNextUpState.None:
                    return "";

                case TrainingNextUpState.Complete:
                    return _nextUpWorkoutComplete;

                case TrainingNextUpState.Exercise:
                    return string.Format(_nextUpFormat, NextExerciseName ?? _nextUpWorkoutComplete);

                case TrainingNextUpState.Group:
                    return string.Format(_nextUpFormat, GetNextItemText());

                default:
                    return "";
            }
        }

        /// <summary>
        /// Before the group starts, the line names the current group number; once it has started,
        /// it shows the breakdown's description of the next item.
        /// </summary>
        private string GetNextItemText()
        {
            return Breakdown.IsCurrentGroupStarted ? Breakdown.NextItemDescription : string.Format(_setFormat, Breakdown.CurrentGroupNumber);
        }

        /// <summary>
        /// Maps CurrentAction to button text: group actions use translations with the current group
        /// number, and the rest use fixed resource texts.
        /// </summary>
        private string GetMainButtonText()
        {
            switch (CurrentAction)
            {
                case TrainingAction.None:
                    return "";

                case TrainingAction.Complete:
                    return _buttonTextExerciseComplete;

                case TrainingAction.StartGroup:
                    return TranslationService.GetTranslation("ButtonTextStartItemN", "TrainingPlansExercisePageText", new object[] {Breakdown.CurrentGroupNumber});

                case TrainingAction.FinishGroup:
                    return TranslationService.GetTranslation("ButtonTextFinishItemN", "TrainingPlansExercisePageText", new object[] {Breakdown.CurrentGroupNumber});

                case TrainingAction.StartExercise:
                    return _buttonTextStartExercise;

                case TrainingAction.FinishExercise:
                    return _buttonTextFinishExercise;

                case TrainingAction.SkipRest:
                    return _buttonTextSkipRest;

                default:
                    return "";
            }
        }

        /// <summary>
        /// Timed items and rests show the timer instead, so the value text is null then.
        /// </summary>
        private string GetExerciseValue()
        {
            return IsTimedBreakdown || IsRestActive ? null : GetBreakDownDescription();
        }

        /// <summary>
        /// Mirror of GetExerciseValue: the formatted TimeRemaining appears only for timed items and
        /// rests.
        /// </summary>
        private string GetTimerValue()
        {
            return IsTimedBreakdown || IsRestActive ? string.Format(_timeFormat, TimeRemaining) : null;
        }
    }
}
