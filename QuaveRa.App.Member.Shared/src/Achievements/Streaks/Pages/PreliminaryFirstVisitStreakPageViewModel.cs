/*
 * View model that sends both the hardware back button and the close command to the base class's
 * back handling, then passes itself to TranslationService.ResolveProperties.
 */
using QuaveRa.App.Member.Shared.Views;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Pages
{
    public class PreliminaryFirstVisitStreakPageViewModel : ViewModelBase
    {
        public PreliminaryFirstVisitStreakPageViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            OnHardwareBackButton = BackCommand;
            // Close goes through DefaultBackAsync wrapped by HandledByPrismAsync.
            CloseCommand = HandledByPrismAsync(DefaultBackAsync);

            TranslationService.ResolveProperties(this, null, null);
        }
    }
}
