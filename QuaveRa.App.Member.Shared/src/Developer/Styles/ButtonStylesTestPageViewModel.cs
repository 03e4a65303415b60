/*
 * A view model whose only own behaviour is wiring the inherited close command to the default close
 * routine.
 */
using QuaveRa.App.Member.Shared.Views;

namespace QuaveRa.App.Member.Shared.Developer.Styles
{
    public class ButtonStylesTestPageViewModel : ViewModelBase
    {
        public ButtonStylesTestPageViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            // Set in the constructor, so the command exists once construction finishes.
            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
        }
    }
}
