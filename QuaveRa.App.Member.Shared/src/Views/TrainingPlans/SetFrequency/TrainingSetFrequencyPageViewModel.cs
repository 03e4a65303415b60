/*
 * Drives a page where the user picks one training frequency from a fixed set of answers, then
 * either updates an existing plan or creates a new one. OnInitializeAsync reads the edit mode, the
 * earlier onboarding choices and the current frequency from navigation parameters, and builds
 * Answers from the five _answer strings. Each item tap revalidates the form. ConfirmAsync runs
 * only when exactly one answer is selected and nothing is busy; it sends the choice to one of two
 * services, then navigates on with a refresh flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Resources;
using QuaveRa.App.Member.Shared.Services.Onboarding;
using QuaveRa.App.Member.Shared.Services.Training;
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.SetFrequency
{
    [ResourceClass(Category = "TrainingSetFrequencyPageText")]
    public class TrainingSetFrequencyPageViewModel :  ViewModelBase
    {
        private readonly IOnboardingService _onboardingService;
        private readonly ITrainingPlanService _trainingPlanService;
        private string _pageTitle;
        private IList<FilterSelectionModel> _answers;
        private ICommand _itemSelectedCommand;
        private ICommand _confirmCommand;
        private TrainingPlanEditMode _mode;
        private bool _isFormValid;
        /// <summary>
        /// Goal, experience and confidence are only carried through from navigation parameters for
        /// CreateTrainingPlanAsync; the edit path ignores them.
        /// </summary>
        private int _selectedGoal;
        private int _selectedExperience;
        private int _selectedConfidence;
        [ResourceString] public override string PageTitle
        {
            get => _pageTitle;
            set
            {
                if (string.Equals(_pageTitle, value, StringComparison.Ordinal)) return;
                _pageTitle = value;
                OnPropertyChanged();
            }
        }
        public IList<FilterSelectionModel> Answers   
        {
            get => _answers;
            set
            {
                if (Equals(Answers, value)) return;
                _answers = value;
                OnPropertyChanged();
            }
        }
        public ICommand ItemSelectedCommand
        {
            get => _itemSelectedCommand;
            set
            {
                if (Equals(_itemSelectedCommand, value)) return;
                _itemSelectedCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand ConfirmCommand
        {
            get => _confirmCommand;
            private set
            {
                if (Equals(_confirmCommand, value)) return;
                _confirmCommand = value;
                OnPropertyChanged();
            }
        }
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
        /// The five answer texts, marked as resource strings, that OnInitializeAsync turns into
        /// Answers.
        /// </summary>
        [ResourceString(Length = 5)] private readonly string[] _answer;

        public TrainingSetFrequencyPageViewModel(IOnboardingService onboardingService, ITrainingPlanService trainingPlanService, IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            _onboardingService = onboardingService;
            _trainingPlanService = trainingPlanService;
            // The selection command is disabled while IsBusy is true, and ObservesProperty
            // re-checks CanExecute whenever IsBusy changes.
            ItemSelectedCommand = this.HandledByPrism<string>(ItemSelected, _ => !IsBusy)
                .ObservesProperty(() => IsBusy);

            // Observing IsFormValid as well lets the button enable as soon as ValidateForm finds a
            // single selection.
            ConfirmCommand = HandledByPrismAsync(ConfirmAsync, () => !IsBusy && IsFormValid)
                .ObservesProperty(() => IsBusy)
                .ObservesProperty(() => IsFormValid);

            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            // The hardware back button reuses the same command, so both back paths behave alike.
            OnHardwareBackButton = BackCommand;
        }

        public override Task OnInitializeAsync(INavigationParameters parameters)
        {
            // Without this parameter Mode keeps its current value, and ConfirmAsync creates a plan
            // unless that value is Edit.
            if (parameters.TryGetValue("Mode", out TrainingPlanEditMode mode))
            {
                Mode = mode;
            }
            parameters.TryGetValue("Goal",  out _selectedGoal);
            parameters.TryGetValue("Experience", out _selectedExperience);
            parameters.TryGetValue("Confidence", out _selectedConfidence);

            // The incoming frequency goes with the answer texts into ToFilterSelection, which
            // builds the selectable list.
            parameters.TryGetValue("Frequency", out int frequency); 
            
            Answers = _answer.ToFilterSelection(frequency);
            return base.OnInitializeAsync(parameters);
        }

        private void ValidateForm()
        {
            // Zero or two selected items both give false, which keeps ConfirmCommand disabled.
            IsFormValid = Answers.Count(a => a.IsSelected) == 1;
        }

        private void ItemSelected(string questionId)
        {
            // The tapped id is not used; the selection state is read from Answers itself.
            ValidateForm();
        }

        private async Task ConfirmAsync()
        {
            // Edit sends this id as a string, while create passes it unchanged with the three
            // onboarding values.
            var frequency = Answers.FirstId();
            IsBusy = true;
            try
            {
                if (Mode == TrainingPlanEditMode.Edit)
                {
                    await _trainingPlanService.UpdateFrequencyAsync(frequency.ToString());
                }
                else
                {
                    await _onboardingService.CreateTrainingPlanAsync(_selectedGoal, _selectedExperience, _selectedConfidence, frequency);
                }
                // Navigation happens only after the service call returns without an exception.
                await OnNavigateRequest("TrainingInGymPage",
                    new NavigationParameters
                    {
                        {"RefreshData", true}
                    });
            }
            finally
            {
                // Runs even when a service call or navigation throws, so the commands are not left
                // locked by IsBusy.
                IsBusy = false;
            }
        }
    }
}
