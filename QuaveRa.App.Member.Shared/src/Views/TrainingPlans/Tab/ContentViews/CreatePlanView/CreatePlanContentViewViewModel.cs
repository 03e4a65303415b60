/*
 * Backs a screen that lists training-plan goals for the user to choose from when creating or
 * editing a plan. On initialize it reads an optional "Mode" navigation parameter, then starts a
 * background refresh. The refresh combines onboarding details, cached metadata and the service's
 * goal list into Goals, and moves the user's current onboarding goal out into CurrentGoal. A
 * TrainingPlanChangedEvent runs the same refresh. Selecting a goal maps the plan id back to an
 * onboarding goal, may ask for confirmation, and then navigates to the about-you page, or to a
 * no-connection page when offline.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.Interfaces;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.CachedClients;
using QuaveRa.App.Member.Shared.Events.TrainingPlans;
using QuaveRa.App.Member.Shared.Services.Onboarding;
using QuaveRa.App.Member.Shared.Services.Training;
using Prism.Navigation;
using Prism.Commands;
using System.Windows.Input;
using Prism.Services;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Models.Onboarding;
using QuaveRa.Training.Api.Gateway;
using QuaveRa.Training.Api.Client.Contracts;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Tab.ContentViews.CreatePlanView
{
    [ResourceClass(Category = "CreatePlanContentViewText")]
    public class CreatePlanContentViewViewModel : ViewModelBase
    {
        private readonly IConnectionService _connectionService;
        private readonly ITrainingPlanService _trainingPlanService;
        private readonly ICachedResourcesClient _resourcesClient;
        /// <summary>
        /// Ordered goal list shown to the user; it leaves out the current goal whenever that goal
        /// was found.
        /// </summary>
        private List<TrainingPlanTypeData> _goals;
        private TrainingPlanTypeData _currentGoal;
        private readonly IOnboardingService _onboardingService;
        private readonly IOnboardingQuestionnaireMappingService _onboardingMappingService;
        /// <summary>
        /// Onboarding details from the latest refresh; the selection and navigation steps read the
        /// goal, experience and confidence from here.
        /// </summary>
        private OnboardingDetails _details;
        private ICommand _selectGoalCommand;
        /// <summary>
        /// Starts as Create in the constructor and is forwarded unchanged as the "Mode" navigation
        /// parameter.
        /// </summary>
        private TrainingPlanEditMode _mode;
        public List<TrainingPlanTypeData> Goals
        {
            get => _goals;
            set
            {
                // For two lists, Equals compares references, so every refresh assigns a new list
                // and always raises the change notification.
                if (Equals(Goals, value)) return;
                _goals = value;
                OnPropertyChanged(nameof(Goals));
            }
        }

        public TrainingPlanTypeData CurrentGoal
        {
            get => _currentGoal;
            set
            {
                if (Equals(_currentGoal, value)) return;
                _currentGoal = value;
                OnPropertyChanged(nameof(CurrentGoal));
            }
        }

        public ICommand SelectGoalCommand
        {
            get => _selectGoalCommand;
            private set
            {
                if (Equals(_selectGoalCommand, value)) return;
                _selectGoalCommand = value;
                OnPropertyChanged(nameof(SelectGoalCommand));
            }
        }
       
        public TrainingPlanEditMode Mode
        {
            get => _mode;
            private set
            {
                if (_mode == value) return;
                _mode = value;
                OnPropertyChanged(nameof(Mode));
            }
        }
        
        /// <summary>
        /// Texts for the change-goal confirmation shown by SelectGoalAsync.
        /// </summary>
        [ResourceString] private readonly string _changeGoalTitle;
        [ResourceString] private readonly string _changeGoalDescription;
        [ResourceString] private readonly string _okButton;
        [ResourceString] private readonly string _cancelButton;

        public CreatePlanContentViewViewModel(IConnectionService connectionService,
                                              ITrainingPlanService trainingPlanService,
                                              ICachedResourcesClient cachedResourcesClient,
                                              IOnboardingService onboardingService,
                                              IOnboardingQuestionnaireMappingService onboardingMappingService,
                                              IViewModelBaseServices baseViewModelServices) : base(
            baseViewModelServices)
        {
            _connectionService = connectionService;
            _trainingPlanService = trainingPlanService;
            _resourcesClient = cachedResourcesClient;
            _onboardingService = onboardingService;
            _onboardingMappingService = onboardingMappingService;
            // The command parameter is the training plan id, which SelectGoalAsync maps to an
            // onboarding goal.
            SelectGoalCommand = HandledByPrismAsync<string>(SelectGoalAsync);
            // Reloads the goals whenever a training plan changes, so the list follows the user's
            // current goal.
            SubscribeToEvent<TrainingPlanChangedEvent>(RefreshDataAsync);
            Mode = TrainingPlanEditMode.Create;
        }

        public override Task OnInitializeAsync(INavigationParameters parameters)
        {
            if (parameters != null)
            {
                // Mode keeps its Create default when there are no parameters or no "Mode" entry.
                if (parameters.TryGetValue("Mode", out TrainingPlanEditMode editMode))
                {
                    Mode=editMode;
                }
            }
            
            // Initialization returns at once while the goals load in the background.
            FireAndForgetStatusHelper.Run(ExecuteAsNewTaskAsync(RefreshDataAsync));
            return Task.CompletedTask;
        }

        private async Task RefreshDataAsync()
        {
            // IsBusy stays true for the whole load, and the finally block clears it even when a
            // step throws.
            IsBusy = true;

            try
            {
                _details = await _onboardingService.GetDetailsAsync(false);
                var resources = await _resourcesClient.MetadataAsync();
                var plans = await _trainingPlanService.GetTrainingPlanGoalsAsync();

                // Orders by Position and replaces each id with its metadata entry, dropping ids
                // that have none. Example: ids B (position 2) and A (position 1) give [A, B]; if A
                // has no metadata entry, the result is [B].
                var goals = plans
                            .OrderBy(g => g.Position)
                            .Select(g => resources.TrainingPlanTypes.FirstOrDefault(t => t.Id == g.Id))
                            .Where(g => g != null)
                            .ToList();

                // A goal of 0 means none is set. In that case every goal is listed and CurrentGoal
                // keeps its previous value.
                if (_details.Goal != 0)
                {
                    var currentGoalId = _onboardingMappingService.MapGoalToTrainingId(_details.Goal);
                    CurrentGoal = goals.FirstOrDefault(g => g.Id == currentGoalId);

                    if (CurrentGoal != null)
                    {
                        // Removes the current goal so it does not appear a second time among the
                        // other goals.
                        goals.Remove(CurrentGoal);
                    }
                }

                Goals = goals;
            }
            catch (Exception)
            {
                // When any step fails, Goals and CurrentGoal keep their earlier values, but
                // _details may already hold the new details.
                return;
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task SelectGoalAsync(string trainingPlanId)
        {
            var goal = _onboardingMappingService.MapTrainingIdToGoal(trainingPlanId);
            // Example: with current goal 3, a plan mapping to 5 asks for confirmation; a plan
            // mapping to 3, or any plan when the current goal is 0, goes straight on.
            if (goal != _details?.Goal && _details?.Goal != 0)
            {
                // CreatePlanAsync runs only through the OK action of the dialog.
                await PopupDialogService.ConfirmAsync(_changeGoalTitle, _changeGoalDescription, _okButton,
                                                      () => CreatePlanAsync(goal),
                                                      _cancelButton);
            }
            else
            {
                await CreatePlanAsync(goal);
            }
        }

        private async Task CreatePlanAsync(int goal)
        {
            // Connectivity is checked when the user selects a goal, not when the goals are loaded.
            if (_connectionService.InternetAccessAvailable())
            {
                var page = "TrainingAboutYouPage";
                var parameters = new NavigationParameters();
                // The next page receives the edit mode, the chosen goal, and the experience and
                // confidence carried over from onboarding.
                parameters.Add("Mode", Mode);
                parameters.Add("Goal", goal);
                parameters.Add("Experience",  _details.Experience);
                parameters.Add("Confidence",  _details.Confidence);
                await OnNavigateRequest(page, parameters);
            }
            else
            {
                await OnNavigateModalRequest("TrainingPlansNoConnectionPage");
            }
        }

       
    }
}
