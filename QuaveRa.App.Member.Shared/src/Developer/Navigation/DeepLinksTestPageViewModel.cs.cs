/*
 * Exposes commands that each navigate to one fixed route string, so a developer page can open
 * in-app deep links on demand. The constructor builds every command by wrapping a navigation call
 * in HandledByPrismAsync. No state is kept beyond the command properties.
 */
using System.Windows.Input;
using QuaveRa.App.Member.Shared.Views;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Developer.Navigation
{
    public class DeepLinksTestPageViewModel : ViewModelBase
    {
        public ICommand CardioWorkoutsCommand { get; }

        public ICommand ChestWorkoutsCommand { get; }

        public ICommand GymMembershipCommand { get; }

        public ICommand PremiumBenefitsCommand { get; }

        public ICommand VideoPlayerCommand { get; }

        public ICommand HealthSubTabCommand { get; }

        public ICommand FeedbackOnOverallExperienceCommand { get; }

        public DeepLinksTestPageViewModel(IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            // CloseCommand is not declared in this class and is assigned here to
            // DefaultCloseAsync.
            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);

            // Route parameters follow "?" as query-string pairs, for example Category=Cardio here.
            CardioWorkoutsCommand = HandledByPrismAsync(async () => await OnNavigateRequest($"TrainingAtHomeWorkoutPage?Category=Cardio"));

            ChestWorkoutsCommand = HandledByPrismAsync(async () => await OnNavigateRequest($"IndividualWorkout?Category=6"));

            // Slash-separated segments request a nested path, with GymMembershipPage placed under
            // MemberAccountPage.
            GymMembershipCommand = HandledByPrismAsync(async () => await OnNavigateRequest($"MemberAccountPage/GymMembershipPage"));

            PremiumBenefitsCommand = HandledByPrismAsync(async () => await OnNavigateRequest($"PlusUpgradePage"));

            VideoPlayerCommand = HandledByPrismAsync(async () => await OnNavigateRequest($"VideoPlayerPage?MediaId=2"));

            HealthSubTabCommand = HandledByPrismAsync(async () => await OnNavigateRequest($"HomeHealth"));

            // Combines both forms: a three-page path ending in FeedbackPage, plus a
            // feedbackCategory query parameter.
            FeedbackOnOverallExperienceCommand = HandledByPrismAsync(async () => await OnNavigateRequest($"MemberAccountPage/FeedbackCategoryPage/FeedbackPage?feedbackCategory=CategoryOverallExperience"));
        }
    }
}
