/*
 * View model for a font styles test page whose only behaviour is the base class's default close.
 */
using QuaveRa.App.Member.Shared.Views;

namespace QuaveRa.App.Member.Shared.Developer.Styles
{
    public class FontStylesTestPageViewModel : ViewModelBase
    {
        public FontStylesTestPageViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
        }
    }
}
