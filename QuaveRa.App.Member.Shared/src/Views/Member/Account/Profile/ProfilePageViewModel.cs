/*
 * Backs the member profile screen by loading the member's onboarding details and resolving their
 * goal to a training plan type from cached metadata. Both load on initialization and reload
 * whenever a training plan changed event arrives. The edit command sends members who have not
 * answered the survey straight to the survey page in update mode, and asks everyone else to
 * confirm a goal change first.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.CachedClients;
using QuaveRa.App.Member.Shared.Events.TrainingPlans;
using QuaveRa.App.Member.Shared.Models.Onboarding;
using QuaveRa.App.Member.Shared.Services.Onboarding;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Enums;
using QuaveRa.Training.Api.Gateway;
using QuaveRa.Training.Api.Client.Contracts;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.Profile
{
    [ResourceClass(Category = "ProfilePageText")]
    public class ProfilePageViewModel : ViewModelBase
    {
        private readonly IOnboardingService _onboardingService;
        private readonly ICachedResourcesClient _resourcesClient;
        private readonly IOnboardingQuestionnaireMappingService _onboardingQuestionnaireMappingService;

        /// <summary>
        /// These fields are never assigned in this class apart from null; they are passed as the
        /// dialog texts in EditAsync.
        /// </summary>
        [ResourceString] private readonly string _changeGoalConfirmTitle = null;
        [ResourceString] private readonly string _changeGoalDescription = null;
        [ResourceString] private readonly string _okButton = null;
        [ResourceString] private readonly string _cancelButton = null;

        private string _pageTitle;
        [ResourceString]
        public override string PageTitle
        {
            get => _pageTitle;
            set
            {
                // Returning early when the text is unchanged, including when both values are null,
                // avoids a redundant change notification.
                if (string.Equals(_pageTitle, value))
                    return;

                _pageTitle = value;
                OnPropertyChanged();
            }
        }

        public ProfilePageViewModel(IViewModelBaseServices viewModelBaseServices,
            IOnboardingService onboardingService,
            IOnboardingQuestionnaireMappingService onboardingQuestionnaireMappingService,
            ICachedResourcesClient resourcesClient) : base(viewModelBaseServices)
        {
            _onboardingService = onboardingService;
            _resourcesClient = resourcesClient;
            _onboardingQuestionnaireMappingService = onboardingQuestionnaireMappingService;

            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            OnHardwareBackButton = HandledByPrismAsync(DefaultBackAsync);
            EditCommand = HandledByPrismAsync(EditAsync);
            // Reloading on this event keeps Goal in step with training plan changes made outside
            // this page.
            SubscribeToEvent<TrainingPlanChangedEvent>(RefreshDataAsync);
        }

        public override Task OnInitializeAsync(INavigationParameters parameters)
        {
            return RefreshDataAsync();
        }

        public ICommand EditCommand { get; }

        private TrainingPlanTypeData _goal;
        public TrainingPlanTypeData Goal
        {
            get => _goal;
            private set
            {
                // Setting the same or an equal object again raises no notification.
                if (Equals(_goal, value))
                    return;

                _goal = value;
                OnPropertyChanged();
            }
        }

        private OnboardingDetails _details;
        public OnboardingDetails Details
        {
            get => _details;
            private set
            {
                if (Equals(_details, value))
                    return;

                _details = value;
                OnPropertyChanged();
            }
        }

        private async Task RefreshDataAsync()
        {
            // Details is assigned before the null check, so a null result clears Details but
            // leaves Goal holding its earlier value.
            Details = await _onboardingService.GetDetailsAsync(false);

            // Metadata is fetched even when Details came back null.
            var metaData = await _resourcesClient.MetadataAsync();
            if (Details is null || metaData is null)
                return;

            var goalPlanId = _onboardingQuestionnaireMappingService.MapGoalToTrainingId(Details.Goal);
            // Goal becomes null when TrainingPlanTypes is null or no entry matches; for example, a
            // mapped id of 3 against types with ids 1 and 2 yields null.
            Goal = metaData.TrainingPlanTypes?.FirstOrDefault(p => p.Id == goalPlanId);
        }

        private async Task EditAsync()
        {
            // When Details is null the comparison gives null rather than false, so a member
            // without loaded details gets the confirmation dialog instead of direct navigation.
            if (Details?.HasAnsweredSurvey == false)
            {
                const string destination = "BlankSurveyPage";

                var navParameters = new NavigationParameters
                    {{ "Mode", TrainingPlanEditMode.Update }};

                await OnNavigateModalRequest(destination, navParameters);
                return;
            }
            
            // The callback passed after the OK text performs the same update-mode survey
            // navigation as the unanswered branch.
            await PopupDialogService.ConfirmAsync(
                _changeGoalConfirmTitle,
                _changeGoalDescription,
                _okButton,
                async () =>
                {
                    const string destination = "BlankSurveyPage";

                    var navParameters = new NavigationParameters
                        {{ "Mode", TrainingPlanEditMode.Update }};

                    await OnNavigateModalRequest(destination, navParameters);
                },
                _cancelButton);
        }
    }
}
