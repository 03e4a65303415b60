/*
 * View model for the brand promo page that exposes a completion command leading on to the welcome
 * page. The command wraps CompletedAsync through HandledByPrismAsync. When the app runs under
 * SpecFlow tests, arriving on the page runs the same completion path at once, before the base
 * navigation handling.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Member.Shared.Shell;
using QuaveRa.App.Member.Shared.Views.Welcome.LearnMore;
using Xamarin.Forms;
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Views.Welcome.BrandPromo
{
    public class BrandPromoPageViewModel : ViewModelBase
    {
        private ICommand _completedCommand;
        public ICommand CompletedCommand
        {
            get => _completedCommand;
            set
            {
                if (Equals(_completedCommand, value)) return;

                _completedCommand = value;
                OnPropertyChanged();
            }
        }

        public BrandPromoPageViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            IsBusy = true;
            // Both the command and the test-only path end in CompletedAsync, so the welcome
            // navigation request comes from one place.
            CompletedCommand = HandledByPrismAsync(CompletedAsync);
        }

        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            // Under SpecFlow tests, completion runs right after navigation instead of waiting for
            // the command to fire.
            if (FireAndForgetStatusHelper.IsExecutingInSpecFlowTests)
            {
                await CompletedAsync();
            }

            await base.OnNavigatedToAsync(parameters);
        }

        private Task CompletedAsync()
        {
            return OnNavigateToWelcomePageRequest();
        }
    }
}
