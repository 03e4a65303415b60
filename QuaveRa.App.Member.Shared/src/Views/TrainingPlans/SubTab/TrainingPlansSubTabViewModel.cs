/*
 * Sub-tab view model that holds two child view models and shows either the create-plan explanation
 * or the active plan, depending on whether the training plan service returns a plan.
 * Initialization starts both children in the background and returns at once. Each navigation then
 * refreshes in the background, chooses the visible child, forwards navigation only to that child,
 * and tracks which view was displayed. ExplanationVisible drives PlanVisible and also decides
 * which child receives the tab's IsActive state.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Services.Training;
using QuaveRa.App.Member.Shared.Views.TrainingPlans.Tab.ContentViews.CreatePlanView;
using QuaveRa.App.Member.Shared.Views.TrainingPlans.Tab.ContentViews.PlanView;
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.SubTab
{
    public class TrainingPlansSubTabViewModel : SubTabViewModel
    {
        private readonly ITrainingPlanService _trainingPlanService;
        
        private CreatePlanContentViewViewModel _createPlanModel;
        private PlanContentViewViewModel _planModel;
        
        /// <summary>
        /// Backs ExplanationVisible, not PlanVisible; true means the create-plan content is shown.
        /// </summary>
        private bool _planVisible;

        public CreatePlanContentViewViewModel CreatePlanModel
        {
            get => _createPlanModel;
            set
            {
                if (Equals(_createPlanModel, value))
                    return;

                _createPlanModel = value;
                OnPropertyChanged();
            }
        }
        public PlanContentViewViewModel PlanModel
        {
            get => _planModel;
            set
            {
                if (Equals(_planModel, value))
                    return;

                _planModel = value;
                OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// Also raises the change for PlanVisible, because PlanVisible is computed from this value
        /// and would otherwise not notify bindings.
        /// </summary>
        public bool ExplanationVisible
        {
            get => _planVisible;
            set
            {
                if (_planVisible == value)
                    return;

                _planVisible = value;
                OnPropertyChanged(nameof(PlanVisible));
                OnPropertyChanged();
            }
        }

        public bool PlanVisible => !ExplanationVisible;

        public TrainingPlansSubTabViewModel(
            CreatePlanContentViewViewModel createPlanViewViewModel,
            PlanContentViewViewModel planViewViewModel,
            ITrainingPlanService trainingPlanService,
            IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            _trainingPlanService = trainingPlanService;
            CreatePlanModel = createPlanViewViewModel;
            PlanModel = planViewViewModel;
            // Starts true, so the create-plan content shows until the first refresh finds an
            // active plan.
            ExplanationVisible = true;

            FeatureSwitchValue = FeatureSwitchProvider.Training.Plans.ShowSubTab;
        }

        /// <summary>
        /// Both children initialize concurrently on the thread pool. Their tasks are handed to
        /// FireAndForgetStatusHelper rather than awaited, so this returns an already-completed
        /// task.
        /// </summary>
        public override Task OnInitializeAsync(INavigationParameters parameters)
        {
            var task1 = Task.Run(() => CreatePlanModel.OnInitializeAsync(parameters));
            var task2 = Task.Run(() => PlanModel.OnInitializeAsync(parameters));
            
            FireAndForgetStatusHelper.WhenAll(task1, task2);
            
            return Task.CompletedTask;
        }

        public override Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            FireAndForgetStatusHelper.Run(RefreshDataAsync(parameters));
            
            return Task.CompletedTask;
        }

        /// <summary>
        /// Example: if the service returns null, ExplanationVisible becomes true, only
        /// CreatePlanModel receives OnNavigatedToAsync, and the tracked name is
        /// CreatePlanContentViewViewModel. If it returns a plan, PlanModel is navigated and tracked
        /// instead.
        /// </summary>
        private Task RefreshDataAsync(INavigationParameters parameters)
        {
            return ExecuteAsNewTaskAsync(
                async () =>
                {
                    var activePlan = await _trainingPlanService.GetActiveTrainingPlanAsync();

                    ExplanationVisible = activePlan == null;
                    
                    if (ExplanationVisible == true)
                    {
                        await CreatePlanModel.OnNavigatedToAsync(parameters);
                    }
                    else
                    {
                        await PlanModel.OnNavigatedToAsync(parameters);
                    }
                    
                    TrackingAppCenterService.TrackViewDisplayed(ExplanationVisible 
                        ? nameof(CreatePlanContentViewViewModel)
                        : nameof(PlanContentViewViewModel));
                });
        }

        /// <summary>
        /// Forwards the tab's IsActive only to the visible child and forces the hidden one to
        /// false, so at most one child is active at a time.
        /// </summary>
        protected override Task OnIsActiveChangedAsync()
        {
            if (ExplanationVisible == true)
            {
                CreatePlanModel.IsActive = IsActive;
                PlanModel.IsActive = false;
            }
            else
            {
                CreatePlanModel.IsActive = false;
                PlanModel.IsActive = IsActive;
            }
            
            return base.OnIsActiveChangedAsync();
        }
    }
}
