/*
 * Backs a popup settings page that shows the member's selected training goal, level and workout
 * frequency, and offers edit, update and remove actions. On initialization the three selections
 * are fetched concurrently from the training plan service and published through change-notifying
 * properties. Edit reads the stored onboarding details, replaces their goal with one mapped from
 * the displayed goal's id, and opens the frequency page in edit mode. Update opens the goal page
 * in update mode. Remove asks for confirmation, then cancels the active plan and opens the in-gym
 * training page.
 */
namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Settings
{
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Common.Attributes;
    using Enums;
    using Extensions;
    using Models.Onboarding;
    using Models.Training;
    using Prism.Navigation;
    using Services.Onboarding;
    using Services.Training;

    [ResourceClass(Category = "TrainingPlansSettingsPageText")]
    public class TrainingPlansSettingsPageViewModel : ViewModelBase, IPopupViewModel
    {
        private readonly IOnboardingService _onboardingService;
        private readonly IOnboardingQuestionnaireMappingService _onboardingQuestionnaireMappingService;
        private readonly ITrainingPlanService _trainingPlanService;

        private string _pageTitle;
        private ICommand _editCommand;
        private ICommand _removeCommand;
        private ICommand _updateCommand;
        private TrainingPlanGoalDataUI _goal;
        private TrainingLevelDataUI _level;
        private TrainingWorkoutFrequencyDataUI _frequency;

        [ResourceString]
        public override string PageTitle
        {
            get => _pageTitle;
            set
            {
                // The static string.Equals accepts nulls, so assigning the current title,
                // including null over null, raises no change notification.
                if (string.Equals(_pageTitle, value)) return;
                
                _pageTitle = value;
                OnPropertyChanged();
            }
        }

        public ICommand EditCommand
        {
            get => _editCommand;
            private set
            {
                // The command setters are private and are called only from the constructor, so
                // each command is created once per view model.
                if (Equals(_editCommand, value)) return;
                
                _editCommand = value;
                OnPropertyChanged();
            }
        }
        
        public ICommand RemoveCommand
        {
            get => _removeCommand;
            private set
            {
                if (Equals(_removeCommand, value)) return;
                
                _removeCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand UpdateCommand
        {
            get => _updateCommand;
            private set
            {
                if (Equals(_updateCommand, value)) return;
                
                _updateCommand = value;
                OnPropertyChanged();
            }
        }

        public TrainingPlanGoalDataUI Goal
        {
            get => _goal;
            private set
            {
                // Goal, Level and Frequency are set only by SetupData. A value that object.Equals
                // counts as equal to the current one raises no notification.
                if (Equals(_goal, value)) return;
                
                _goal = value;
                OnPropertyChanged();
            }
        }

        public TrainingLevelDataUI Level
        {
            get => _level;
            private set
            {
                if (Equals(_level, value)) return;
                
                _level = value;
                OnPropertyChanged();
            }
        }
        
        public TrainingWorkoutFrequencyDataUI Frequency
        {
            get => _frequency;
            private set
            {
                if (Equals(_frequency, value)) return;
                
                _frequency = value;
                OnPropertyChanged();
            }
        }

        [ResourceString]
        private readonly string _removeConfirmTitle = null;
        [ResourceString]
        private readonly string _removeConfirmText = null;
        [ResourceString]
        private readonly string _removeConfirmOkText = null;

        
        public TrainingPlansSettingsPageViewModel(
            IOnboardingService onboardingService,
            IOnboardingQuestionnaireMappingService onboardingQuestionnaireMappingService,
            ITrainingPlanService trainingPlanService,
            IViewModelBaseServices viewModelBaseServices)
            : base(viewModelBaseServices)
        {
            _onboardingQuestionnaireMappingService = onboardingQuestionnaireMappingService;
            _onboardingService = onboardingService;
            _trainingPlanService = trainingPlanService;

            EditCommand = HandledByPrismAsync(EditAsync);
            RemoveCommand = HandledByPrismAsync(RemoveAsync);
            UpdateCommand = HandledByPrismAsync(UpdateAsync);
            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
            // The hardware back button reuses the close command, so both ways of leaving the popup
            // take the same path.
            OnHardwareBackButton = CloseCommand;
        }

        private async Task EditAsync()
        {
            // Goal must already be loaded by SetupData, because a null Goal makes Goal.Id throw
            // before any navigation happens.
            OnboardingDetails details = await _onboardingService.GetDetailsAsync(false);
            details.Goal = _onboardingQuestionnaireMappingService.MapTrainingIdToGoal(Goal.Id);

            // Experience and confidence are carried over unchanged from the stored details, so the
            // frequency page receives all four values with only the goal replaced.
            await OnNavigateRequest("TrainingSetFrequencyPage", new NavigationParameters
            {
                { "Mode", TrainingPlanEditMode.Edit },
                { "Goal", details.Goal },
                { "Experience", details.Experience },
                { "Confidence", details.Confidence }
            });
        }

        private async Task UpdateAsync()
        {
            // Only the mode is passed, so the goal page starts without any of the current
            // selections.
            await OnNavigateRequest("TrainingSetGoalPage", new NavigationParameters
            {
                { "Mode", TrainingPlanEditMode.Update }
            });
        }

        private async Task RemoveAsync()
        {
            // The callback runs only when the user confirms. The plan is cancelled before
            // navigating, so if cancelling throws, the navigation is never reached.
            await PopupDialogService.ConfirmAsync(_removeConfirmTitle, _removeConfirmText, _removeConfirmOkText, async () =>
            {
                await _trainingPlanService.CancelActiveTrainingPlan();
                await OnNavigateRequest("TrainingInGymPage", null);
            }, null);
        }
        
        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            // The base initialization is awaited first, so the data load starts only after it
            // completes.
            await base.OnInitializeAsync(parameters);
            await SetupData();
        }

        private async Task SetupData()
        {
            // Task.Run unwraps each async call into a typed task, so the three lookups start
            // together on the thread pool rather than one after another.
            var goalTask = Task.Run(() => _trainingPlanService.GetSelectedGoalAsync());
            var levelTask = Task.Run(() => _trainingPlanService.GetSelectedLevelAsync());
            var frequencyTask = Task.Run(() => _trainingPlanService.GetSelectedFrequencyAsync());

            await FireAndForgetStatusHelper.WhenAll(new Task[] { goalTask, levelTask, frequencyTask });

            // The results are read after the combined wait and assigned in goal, level, frequency
            // order. Each assignment raises its own change notification.
            Goal = goalTask.Result;
            Level = levelTask.Result;
            Frequency = frequencyTask.Result;
        }
    }
}
