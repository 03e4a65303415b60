/*
 * Opens streak modal pages on demand so each one can be tried out from a test page. The
 * constructor wraps each loader in HandledByPrismAsync and exposes it as a command. Each loader
 * asks for modal navigation to a page, identified by the page's class name. Only the general
 * milestone modal gets data: a streak built in place and passed as a navigation parameter.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Models;
using QuaveRa.App.Member.Shared.Achievements.Streaks.Pages;
using QuaveRa.App.Member.Shared.Views;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.TestPages
{
    public class StreaksModalsTestPageViewModel : ViewModelBase
    {

        public ICommand LoadPreliminaryStreakModalCommand { get; set; }
        public StreakModelBase Streak { get; set; }
        public ICommand LoadGeneralStreakModalCommand { get; set; }
        public ICommand LoadPreliminaryFirstVisitStreakModalCommand { get; set; }

        public StreaksModalsTestPageViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            LoadPreliminaryStreakModalCommand = HandledByPrismAsync(LoadPreliminaryStreakModal);
            // Both the hardware back button and CloseCommand lead back out of the page, one
            // through BackCommand and the other through DefaultBackAsync.
            OnHardwareBackButton          = BackCommand;
            CloseCommand                  = HandledByPrismAsync(DefaultBackAsync);
            LoadGeneralStreakModalCommand = HandledByPrismAsync(LoadGeneralStreakModal);
            LoadPreliminaryFirstVisitStreakModalCommand = HandledByPrismAsync(LoadPreliminaryFirstVisitStreakModal);
        }

        private async Task LoadPreliminaryStreakModal()
        {
            await OnNavigateModalRequest(nameof(PreliminaryStreakPage));
        }

        private async Task LoadPreliminaryFirstVisitStreakModal()
        {
            await OnNavigateModalRequest(nameof(PreliminaryFirstVisitStreakPage));
        }

        private async Task LoadGeneralStreakModal()
        {
            // Streak is assigned before navigating, so this view model keeps the same instance
            // that the milestone page is given.
            Streak = new MaintainedStreak(3, false, 2, 4, 0, 1, NodaTime.LocalDate.FromDateTime(System.DateTime.Today), null);
            // The streak is passed under the "StreakModel" key, so the receiving page has to read
            // it by that exact name.
            await OnNavigateModalRequest(nameof(StreaksMilestonePage), new()
                                        {
                                            { "StreakModel", Streak }
                                        });
        }
    }
}
