/*
 * Backs the onboarding survey summary page, which shows the member's survey answers before a
 * training plan is created. On initialization it loads member details, onboarding answers and
 * resource metadata together. It then turns the numeric experience and confidence answers into
 * translated text and looks up the training plan type for the chosen goal. Two commands act on
 * that state. GetStarted creates the plan, starts UpdateSurveyPageSeen without awaiting it and
 * navigates home. Edit asks for confirmation and then opens a blank survey modally in edit mode.
 * IsGettingStarted disables both commands while plan creation runs.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Models.Onboarding;
using QuaveRa.App.Member.Shared.Services.Onboarding;
using QuaveRa.Training.Api.Gateway;
using System.Windows.Input;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.CachedClients;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.Training.Api.Client.Contracts;

namespace QuaveRa.App.Member.Shared.Views.Onboarding.Survey
{
    [ResourceClass(Category = "OnboardingSurveyPageText")]
    public class OnboardingSurveyPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Lookup tables for answers 1 to 3, indexed by the answer minus one. The final "Empty"
        /// entry is used for any answer outside 1 to 3.
        /// </summary>
        private static readonly string[] ExperienceKeys = {"Experience1","Experience2","Experience3","Empty"};
        private static readonly string[] ConfidenceKeys = {"Confidence1","Confidence2","Confidence3","Empty"};
        
        private readonly IOnboardingService _onboardingService;
        private readonly ICachedMemberClient _memberClient;
        private readonly ICachedResourcesClient _resourcesClient;
        private readonly IOnboardingQuestionnaireMappingService _onboardingQuestionnaireMappingService;
        
#pragma warning disable CS0649
        /// <summary>
        /// These confirmation texts for Edit are never assigned in this class, so the
        /// never-assigned warning CS0649 is disabled around them.
        /// </summary>
        [ResourceString]
        private readonly string _changeGoalConfirmTitle;
        [ResourceString]
        private readonly string _changeGoalDescription;
        [ResourceString]
        private readonly string _okButton;
        [ResourceString]
        private readonly string _cancelButton;
#pragma warning restore CS0649

        private bool _isGettingStarted;
        private bool _isEditingAllowed;
        private TrainingPlanTypeData _goal;
        private MemberDetails _memberDetails;
        private string _experienceText;
        private string _confidenceText;

        /// <summary>
        /// Onboarding answers from initialization. The value is null until OnInitializeAsync has
        /// finished, and SetupDetails reads it.
        /// </summary>
        private OnboardingDetails _details;

        public ICommand EditCommand { get; }
        public ICommand GetStartedCommand { get; }
        
        public bool IsGettingStarted
        {
            get => _isGettingStarted;
            set
            {
                if(_isGettingStarted == value) return;
                _isGettingStarted = value;
                OnPropertyChanged(nameof(IsGettingStarted));
            }
        }
        public bool IsEditingAllowed
        {
            get => _isEditingAllowed;
            private set
            {
                if(_isEditingAllowed == value) return;
                _isEditingAllowed = value;
                OnPropertyChanged(nameof(IsEditingAllowed));
            }
        }
        
        public TrainingPlanTypeData Goal
        {
            get => _goal;
            private set
            {
                if(Equals(_goal, value)) return;
                _goal = value;
                OnPropertyChanged(nameof(Goal));
            }
        }
        public MemberDetails Member
        {
            get => _memberDetails;
            private set
            {
                if(Equals(_memberDetails, value)) return;
                _memberDetails = value;
                OnPropertyChanged(nameof(Member));
            }
        }
        public string ExperienceText
        {
            get => _experienceText;
            private set
            {
                if(string.Equals(_experienceText, value, StringComparison.Ordinal)) return;
                _experienceText = value;
                OnPropertyChanged(nameof(ExperienceText));
            }
        }
        public string ConfidenceText
        {
            get => _confidenceText;
            private set
            {
                if(string.Equals(_confidenceText, value, StringComparison.Ordinal)) return;
                _confidenceText = value;
                OnPropertyChanged(nameof(ConfidenceText));
            }
        }

        public OnboardingSurveyPageViewModel(IViewModelBaseServices viewModelBaseServices, 
                                             IOnboardingService onboardingService,
                                             IOnboardingQuestionnaireMappingService onboardingQuestionnaireMappingService,
                                             ICachedMemberClient cachedMemberClient,
                                             ICachedResourcesClient resourcesClient) : base(viewModelBaseServices)
        {
            _onboardingService = onboardingService;
            _memberClient = cachedMemberClient;
            _resourcesClient = resourcesClient;
            _onboardingQuestionnaireMappingService = onboardingQuestionnaireMappingService;

            // ObservesProperty re-evaluates CanExecute whenever the named property raises a
            // change. GetStarted is disabled while it runs. Edit also stays disabled until
            // initialization has set IsEditingAllowed.
            GetStartedCommand = HandledByPrismAsync(GetStartedAsync, () => !IsGettingStarted).ObservesProperty(() => IsGettingStarted);
            EditCommand = HandledByPrismAsync(EditAsync, () => IsEditingAllowed && !IsGettingStarted)
                .ObservesProperty(() => IsEditingAllowed)
                .ObservesProperty(() => IsGettingStarted);
        }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            Task<MemberDetails> memberDataTask = _memberClient.GetMemberDetailsAsync();
            Task<OnboardingDetails> detailsTask = _onboardingService.GetDetailsAsync(false);
            Task<ResourceMetadataData> metaDataTask = _resourcesClient.MetadataAsync();

            // Starting all three calls before awaiting lets them run concurrently. Once the wait
            // finishes, reading .Result does not block.
            await FireAndForgetStatusHelper.WhenAll(memberDataTask, detailsTask, metaDataTask);

            Member = memberDataTask.Result;
            // IsEditingAllowed is set only after every load has returned, so Edit cannot open the
            // survey before data exists.
            IsEditingAllowed = true;
            // _details must be assigned before SetupDetails, because SetupDetails reads it.
            _details = detailsTask.Result;
            SetupDetails(metaDataTask.Result);
        }

        /// <summary>
        /// When the user accepts the confirmation, the survey opens as a modal page in edit mode.
        /// The page is opened with Mode set to TrainingPlanEditMode.Edit.
        /// </summary>
        private Task EditAsync()
        {
            return PopupDialogService.ConfirmAsync(_changeGoalConfirmTitle, _changeGoalDescription, _okButton,
                async () => await OnNavigateModalRequest("BlankSurveyPage", 
                    new NavigationParameters { {"Mode", TrainingPlanEditMode.Edit} }), 
        _cancelButton);
        }
        
        private async Task GetStartedAsync()
        {
            try
            {
                // IsGettingStarted is raised before the first await, so a second tap cannot start
                // another plan creation while one is running.
                IsGettingStarted = true;
                
                await _onboardingService.CreateTrainingPlanAsync();
                
                // UpdateSurveyPageSeen is not awaited, so navigation is not delayed by it.
                FireAndForgetStatusHelper.Run(_onboardingService.UpdateSurveyPageSeen());
                
                await OnNavigateRequest("HomeTabPage");
            }
            finally
            {
                // The finally block clears the flag even if plan creation or navigation throws,
                // which enables the commands again.
                IsGettingStarted = false;
            }
        }

        private void SetupDetails(ResourceMetadataData metaData)
        {
            ExperienceText = GetTranslation(_details.Experience, ExperienceKeys);
            ConfidenceText = GetTranslation(_details.Confidence, ConfidenceKeys);
            
            string goalPlanId = _onboardingQuestionnaireMappingService.MapGoalToTrainingId(_details.Goal);
            
            // Goal is null when the metadata has no TrainingPlanTypes or when no type has the
            // mapped id.
            Goal = metaData.TrainingPlanTypes?.FirstOrDefault(p => p.Id == goalPlanId);
        }

        private string GetTranslation(int value, string[] keys)
        {
            // The answer is shifted to a zero-based index, then clamped into the table. For
            // example, an answer of 2 becomes index 1 and gives "Experience2". An answer of 0
            // becomes -1 and maps to the last key, "Empty". An answer of 7 becomes 6, and Math.Min
            // caps it at 3, which also gives "Empty".
            value--;
            value = value < 0 ? keys.Length - 1 : Math.Min(value, keys.Length - 1);
            return TranslationService.GetTranslation(keys[value], "OnboardingSurveyPageText");
        }
    }
}
