/*
 * A view model for a three-question survey covering goal, experience and confidence. It loads
 * member details, stored onboarding answers and resource metadata, preselects answers from them,
 * and enables saving only when all three questions are answered and differ from the starting
 * values. Saving either creates a new training plan or updates the stored questionnaire, then
 * navigates. OnInitializeAsync must run first, because it builds Answers, which ItemSelected,
 * UpdateAsync and HasFormChanged index as positions 0 to 2. Mode decides whether Close or Skip
 * stays available and where navigation goes after saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Common;
using Prism.Navigation;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.CachedClients;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Models.Onboarding;
using QuaveRa.App.Member.Shared.Models.Training;
using QuaveRa.App.Member.Shared.Services.Onboarding;
using QuaveRa.App.Member.Shared.Services.Training;
using QuaveRa.Training.Api.Gateway;
using Xamarin.Essentials;
using QuaveRa.Training.Api.Client.Contracts;

namespace QuaveRa.App.Member.Shared.Views.Onboarding.BlankSurvey
{
    [ResourceClass(Category = "BlankSurveyPageText")]
    public class BlankSurveyPageViewModel : ViewModelBase
    {
        private readonly ICachedMemberClient _memberClient;
        private readonly ICachedResourcesClient _resourcesClient;
        private readonly IOnboardingQuestionnaireMappingService _onboardingQuestionnaireMappingService;
        private readonly IOnboardingService _onboardingService;
        private readonly ITrainingPlanService _trainingPlanService;

        [ResourceString] private readonly string _changeGoalConfirmTitle;
        [ResourceString] private readonly string _changeGoalDescription;
        [ResourceString] private readonly string _okButton;
        [ResourceString] private readonly string _cancelButton;

        /// <summary>
        /// Answer texts for each question, with four options for the first question and three each
        /// for the second and third; OnInitializeAsync turns them into the three selection lists in
        /// Answers.
        /// </summary>
        [ResourceString(Length = 4)] private readonly string[] _question1Answer;
        [ResourceString(Length = 3)] private readonly string[] _question2Answer;
        [ResourceString(Length = 3)] private readonly string[] _question3Answer;

        public BlankSurveyPageViewModel(
            IViewModelBaseServices viewModelBaseServices,
            ITrainingPlanService trainingPlanService,
            ICachedMemberClient cachedMemberClient,
            ICachedResourcesClient resourcesClient,
            IOnboardingQuestionnaireMappingService onboardingQuestionnaireMappingService,
            IOnboardingService onboardingService)
            : base(viewModelBaseServices)
        {
            _trainingPlanService = trainingPlanService;
            _memberClient = cachedMemberClient;
            _resourcesClient = resourcesClient;
            _onboardingQuestionnaireMappingService = onboardingQuestionnaireMappingService;
            _onboardingService = onboardingService;
            // Each command is disabled while IsBusy is true, and ObservesProperty makes Prism
            // re-query CanExecute when the named property changes; UpdateCommand also waits for
            // IsFormValid.
            ItemSelectedCommand = this.HandledByPrism<string>(ItemSelected, param => !IsBusy).ObservesProperty(() => IsBusy);
            UpdateCommand = HandledByPrismAsync(UpdateAsync, () => !IsBusy && IsFormValid).ObservesProperty(() => IsBusy).ObservesProperty(() => IsFormValid);
            CloseCommand = HandledByPrismAsync(DefaultCloseAsync, () => !IsBusy).ObservesProperty(() => IsBusy);

            OnHardwareBackButton = CloseCommand;
            SkipCommand = HandledByPrismAsync(HandleSkipAsync, () => !IsBusy).ObservesProperty(() => IsBusy);
            // Create is the default; a "Mode" navigation parameter can replace it in
            // OnInitializeAsync.
            Mode = TrainingPlanEditMode.Create;
        }

        private ICommand? _itemSelectedCommand;

        private string _pageTitle;

        [ResourceString]
        public override string PageTitle
        {
            get => _pageTitle;
            set
            {
                if (string.Equals(_pageTitle, value, StringComparison.Ordinal)) return;
                _pageTitle = value;
                OnPropertyChanged();
            }
        }

        private IList<IList<FilterSelectionModel>> _answers;

        public IList<IList<FilterSelectionModel>> Answers
        {
            get => _answers;
            private set
            {
                if (Equals(_answers, value)) return;
                _answers = value;
                OnPropertyChanged();
            }
        }
        
        public ICommand? ItemSelectedCommand
        {
            get => _itemSelectedCommand;
            set
            {
                if (Equals(_itemSelectedCommand, value)) return;
                _itemSelectedCommand = value;
                OnPropertyChanged();
            }
        }

        private ICommand? _updateCommand;

        public ICommand? UpdateCommand
        {
            get => _updateCommand;
            private set
            {
                if (Equals(_updateCommand, value)) return;
                _updateCommand = value;
                OnPropertyChanged();
            }
        }

        private ICommand? _skipCommand;

        public ICommand? SkipCommand
        {
            get => _skipCommand;
            private set
            {
                if (Equals(_skipCommand, value)) return;
                _skipCommand = value;
                OnPropertyChanged();
            }
        }

        private TrainingPlanEditMode _mode;

        public TrainingPlanEditMode Mode
        {
            get => _mode;
            set
            {
                if (_mode == value) return;
                _mode = value;
                OnPropertyChanged();
            }
        }

        private TrainingPlanTypeData? _goal;

        public TrainingPlanTypeData? Goal
        {
            get => _goal;
            private set
            {
                if (Equals(_goal, value)) return;
                _goal = value;
                OnPropertyChanged();
            }
        }

        private MemberDetails? _member;

        public MemberDetails? Member
        {
            get => _member;
            private set
            {
                if (Equals(_member, value)) return;
                _member = value;
                OnPropertyChanged();
            }
        }

        private bool _isFormValid;

        public bool IsFormValid
        {
            get => _isFormValid;
            private set
            {
                if (_isFormValid == value) return;
                _isFormValid = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starting answers that are preselected on load and used by HasFormChanged as the
        /// baseline; in Create mode experience and confidence are reset to 0.
        /// </summary>
        private int _originalGoal;
        private int _originalExperience;
        private int _originalConfidence;

        /// <summary>
        /// _trainingGoal is the active plan's goal mapped to a questionnaire value, or 0 when there
        /// is no active plan; _frequency defaults to 2 unless the active plan supplies one, and is
        /// passed to CreateTrainingPlanAsync.
        /// </summary>
        private int _trainingGoal;
        private int _frequency;

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);

            if (parameters.TryGetValue("Mode", out TrainingPlanEditMode mode))
            {
                Mode = mode;
            }

            var memberDataTask = _memberClient.GetMemberDetailsAsync();
            var detailsTask = _onboardingService.GetDetailsAsync(false);
            var metaDataTask = _resourcesClient.MetadataAsync();
            // The three loads run concurrently, so reading Result afterwards does not block.
            await FireAndForgetStatusHelper.WhenAll(memberDataTask, detailsTask, metaDataTask);

            Member = memberDataTask.Result;

            _originalGoal = detailsTask.Result.Goal;
            _originalExperience = detailsTask.Result.Experience;
            _originalConfidence = detailsTask.Result.Confidence;
            _trainingGoal = 0;
            _frequency = 2;

            // Only an active plan can replace the defaults of goal 0 and frequency 2.
            if (await _trainingPlanService.HasActivePlanAsync())
            {
                var goalId = await _trainingPlanService.GetSelectedGoalIdAsync();
                _trainingGoal = _onboardingQuestionnaireMappingService.MapTrainingIdToGoal(goalId);

                TrainingWorkoutFrequencyDataUI data = await _trainingPlanService.GetSelectedFrequencyAsync();
                if (data != null)
                {
                    _frequency = data.Frequency;
                }
            }

            // A stored goal of 0 falls back to the active plan's goal; with no active plan that is
            // also 0.
            if (_originalGoal == 0)
            {
                _originalGoal = _trainingGoal;
            }
            
            // Create mode drops CloseCommand and keeps SkipCommand, while Update mode drops
            // SkipCommand, so the page offers one way out per mode.
            if (Mode == TrainingPlanEditMode.Create)
            {
                CloseCommand = null;
                
                var goalPlanId = _onboardingQuestionnaireMappingService.MapGoalToTrainingId(_originalGoal);
                // Goal falls back to an empty TrainingPlanTypeData when the metadata has no plan
                // types or none matches the mapped id.
                Goal = metaDataTask.Result.TrainingPlanTypes?.FirstOrDefault(p => p.Id == goalPlanId) ??
                       new TrainingPlanTypeData();

                // These zeros also become the baseline for HasFormChanged, so in Create mode any
                // nonzero experience or confidence answer counts as a change.
                _originalExperience = 0;
                _originalConfidence = 0;
            }
            else
            {
                SkipCommand = null;
            }

            // The order is load-bearing: index 0 is goal, 1 is experience and 2 is confidence, as
            // read by UpdateAsync, UpdatePlanAsync and HasFormChanged.
            Answers = new List<IList<FilterSelectionModel>>
            {
                _question1Answer.ToFilterSelection(_originalGoal),
                _question2Answer.ToFilterSelection(_originalExperience),
                _question3Answer.ToFilterSelection(_originalConfidence)
            };

            ValidateForm();
        }

        /// <summary>
        /// Re-validates after every selection so UpdateCommand's CanExecute follows IsFormValid.
        /// </summary>
        private void ItemSelected(string questionId)
        {
            ValidateForm();
        }

        private async Task UpdateAsync()
        {
            var goal = Answers[0].FirstId();

            // The confirmation appears only in Create mode, when an active plan exists and the
            // chosen goal differs from it. For example, an active-plan goal of 2 with 3 chosen
            // shows the dialog, and the save runs only in the confirm callback; with no active
            // plan (_trainingGoal 0) the save runs directly.
            if (Mode == TrainingPlanEditMode.Create && _trainingGoal != 0 && goal != _trainingGoal)
            {
                await PopupDialogService.ConfirmAsync(_changeGoalConfirmTitle, _changeGoalDescription, _okButton,
                    async () => { await UpdatePlanAsync(goal); }, _cancelButton);
            }
            else
            {
                await UpdatePlanAsync(goal);
            }
        }

        private async Task UpdatePlanAsync(int goal)
        {
            var experience = Answers[1].FirstId();
            var confidence = Answers[2].FirstId();
            // IsBusy is set after the answers are read and before the service calls, so every
            // command stays disabled until the finally block runs.
            IsBusy = true;
            try
            {
                // If the answers would produce the same plan as the current one, only the
                // questionnaire answers are stored; otherwise a new plan is created using the
                // loaded frequency.
                var sameAsCurrentPlan = await _onboardingService.IsPotentialTrainingPlanSame(goal, experience, confidence);

                if (!sameAsCurrentPlan)
                {
                    await _onboardingService.CreateTrainingPlanAsync(goal, experience, confidence, _frequency);
                }
                else
                {
                    await _onboardingService.UpdateQuestionnaireAsync(goal, experience, confidence);
                }
                
                // Marking the survey page as seen is not awaited, so navigation does not wait on
                // it.
                FireAndForgetStatusHelper.Run(_onboardingService.UpdateSurveyPageSeen());

                // Update mode returns to the previous page, and Create mode goes to HomeTabPage.
                if (Mode == TrainingPlanEditMode.Update)
                {
                    await OnNavigateBackRequest(null);
                }
                else
                {
                    await OnNavigateRequest("HomeTabPage", null);
                }
            }
            finally
            {
                // Resetting IsBusy in finally re-enables the commands even when a service call or
                // navigation throws.
                IsBusy = false;
            }
        }

        private async Task HandleSkipAsync()
        {
            IsBusy = true;

            try
            {
                await OnNavigateRequest("HomeTabPage", null);
                // Skip saves no answers and only records that the survey page was seen, after
                // navigation has completed.
                FireAndForgetStatusHelper.Run(_onboardingService.UpdateSurveyPageSeen());
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void ValidateForm()
        {
            // Valid only when exactly three options are selected across all lists and at least one
            // answer differs from its baseline. For example, with baselines 2, 1 and 3, changing
            // confidence to 2 gives count 3 and a change, so the form is valid, while leaving one
            // question unanswered gives a count of 2.
            IsFormValid = Answers.SelectMany(q => q).Count(a => a.IsSelected) == 3 && HasFormChanged();
        }

        private bool HasFormChanged()
        {
            // The current answers are compared against the baseline values set in
            // OnInitializeAsync.
            var goal = Answers[0].FirstId();
            var experience = Answers[1].FirstId();
            var confidence = Answers[2].FirstId();
            return goal != _originalGoal || experience != _originalExperience || confidence != _originalConfidence;
        }
    }
}
