namespace QuaveRa.App.Member.Shared.Views.ThankYou
{
    /// <summary>
    /// Thank-you page shown after an upgrade to the Plus (premium) membership; it only closes.
    /// </summary>
    public class ThankYouPlusUpgradePageViewModel : ViewModelBase
    {
        public ThankYouPlusUpgradePageViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
            OnHardwareBackButton = CloseCommand;
        }
    }
}
