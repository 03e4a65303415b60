/*
 * Exposes a create-plan content view model as this page's model and passes Prism's initialize and
 * navigated-to calls straight to it, so the embedded content gets the same navigation parameters
 * as the page. The on-screen back command and the hardware back button share one command built
 * from DefaultBackAsync.
 */
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.Views.TrainingPlans.Tab.ContentViews.CreatePlanView;
using Prism.Navigation;
using System;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.SetGoal
{
    [ResourceClass(Category = "TrainingSetGoalPageText")]
    public class TrainingSetGoalPageViewModel : ViewModelBase
    {
        private CreatePlanContentViewViewModel createPlanModel;
        private string pageTitle;

        public CreatePlanContentViewViewModel CreatePlanModel
        {
            get => createPlanModel;
            set
            {
                // Assigning the same instance again raises no change notification.
                if (Equals(createPlanModel, value))
                {
                    return;
                }

                createPlanModel = value;
                OnPropertyChanged();
            }
        }

        [ResourceString]
        public override string PageTitle
        {
            get => pageTitle;
            set
            {
                // With ordinal comparison, a title that differs only in letter case still counts
                // as a change and notifies.
                if (string.Equals(pageTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                pageTitle = value;
                OnPropertyChanged();
            }
        }

        public TrainingSetGoalPageViewModel(CreatePlanContentViewViewModel createPlanViewViewModel, IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            CreatePlanModel = createPlanViewViewModel;
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            // Both back paths use the same command object.
            OnHardwareBackButton = BackCommand;
        }

        public override Task OnInitializeAsync(INavigationParameters parameters)
        {
            // The page adds no setup of its own; it returns the embedded model's task.
            return CreatePlanModel.OnInitializeAsync(parameters);
        }

        public override Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            return CreatePlanModel.OnNavigatedToAsync(parameters);
        }
    }
}
