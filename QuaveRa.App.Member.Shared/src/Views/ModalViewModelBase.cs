/*
 * Marks the modal view model active once base navigated-to handling finishes and inactive once
 * navigated-from handling finishes, so IsActive flips only after the base work completes.
 */
using System.Threading.Tasks;
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Views
{
    public abstract class ModalViewModelBase : ViewModelBase
    {
        protected ModalViewModelBase(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
        }

        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            await base.OnNavigatedToAsync(parameters);
            IsActive = true;
        }

        public override async Task OnNavigatedFromAsync(INavigationParameters parameters)
        {
            await base.OnNavigatedFromAsync(parameters);
            IsActive = false;
        }
    }
}
