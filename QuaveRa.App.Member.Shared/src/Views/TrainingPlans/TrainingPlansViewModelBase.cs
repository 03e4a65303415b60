/*
 * Abstract base for training-plan view models: it keeps the injected training-plan service for
 * subclasses and exposes two bindable flags that raise a property-change notification only when
 * their value actually changes.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Services.Training;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans
{
    public abstract class TrainingPlansViewModelBase : ViewModelBase
    {
        #region Properties

        protected ITrainingPlanService TrainingPlanService { get; }

        public bool IsInternetAvailable
        {
            get => isInternetAvailable;
            set
            {
                // Returning early on an unchanged value keeps bindings from being notified for
                // assignments that change nothing.
                if (isInternetAvailable == value) return;

                isInternetAvailable = value;

                OnPropertyChanged(nameof(IsInternetAvailable));
            }
        }

        public bool IsLoadingTrainingPlanData
        {
            get => isLoadingTrainingPlanData;
            set
            {
                if (isLoadingTrainingPlanData == value) return;

                isLoadingTrainingPlanData = value;
                OnPropertyChanged(nameof(IsLoadingTrainingPlanData));
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Starts as true, so bound views treat the connection as available until something sets it
        /// to false.
        /// </summary>
        private bool isInternetAvailable = true;
        private bool isLoadingTrainingPlanData;

        #endregion

        #region Constructor

        protected TrainingPlansViewModelBase(ITrainingPlanService trainingPlanService, IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            TrainingPlanService = trainingPlanService;
        }

        #endregion
        
        /// <summary>
        /// Because this override is not sealed, derived view models can override it again.
        /// </summary>
        protected override Task OnIsActiveChangedAsync()
        {
            return base.OnIsActiveChangedAsync();
        }
    }
}
