/*
 * Extends the shared training-plan view model base with only a close action, wrapping
 * DefaultCloseAsync through HandledByPrismAsync.
 */
using QuaveRa.App.Member.Shared.Services.Training;
using QuaveRa.App.Member.Shared.Views.TrainingPlans.ViewModels;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.NoConnection
{
    public class TrainingPlansNoConnectionPageViewModel : TrainingPlansViewModelBase
    {
        public TrainingPlansNoConnectionPageViewModel(
            ITrainingPlanService trainingPlanService,
            IViewModelBaseServices baseViewModelServices
        ) : base(trainingPlanService, baseViewModelServices)
        {
            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
            // Must follow the CloseCommand assignment because it copies that reference, so the
            // hardware back button runs the same close.
            OnHardwareBackButton = CloseCommand;
        }
    }
}
