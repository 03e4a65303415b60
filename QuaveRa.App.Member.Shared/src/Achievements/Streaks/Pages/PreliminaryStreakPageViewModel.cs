/*
 * View model with no state of its own, mapping hardware back and close onto inherited back
 * handling.
 */
using QuaveRa.App.Member.Shared.Views;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Pages
{
    public class PreliminaryStreakPageViewModel : ViewModelBase
	{
		public PreliminaryStreakPageViewModel(IViewModelBaseServices baseViewModelServices) 
			: base(baseViewModelServices)
		{
            // Hardware back reuses BackCommand, so both trigger the same action.
            OnHardwareBackButton = BackCommand;
            CloseCommand = HandledByPrismAsync(DefaultBackAsync);
        }
	}
}
