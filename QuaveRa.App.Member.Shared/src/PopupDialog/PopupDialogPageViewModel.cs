/*
 * View model for the popup page: it takes the dialog model passed under the "Dialog" navigation
 * key and, for action dialogs, wraps their callback in a command that runs it and then closes the
 * popup.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Member.Shared.PopupDialog.Models;
using QuaveRa.App.Member.Shared.Views;
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.PopupDialog
{
    public class PopupDialogPageViewModel : ViewModelBase
    {
        private IPopupDialogBase _dialog;
        private ICommand _actionCommand;

        public IPopupDialogBase Dialog
        {
            get => _dialog;
            private set
            {
                // Static Equals returns early on the same instance, so reassigning the current
                // dialog does nothing.
                if (Equals(_dialog, value))
                    return;
                
                SetProperty(ref _dialog, value);
            }
        }

        public ICommand ActionCommand
        {
            get => _actionCommand;
            private set
            {
                if (Equals(_actionCommand, value))
                    return;

                SetProperty(ref _actionCommand, value);
            }
        }

        public PopupDialogPageViewModel(IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            // Hardware back reuses the on-screen back command, so both dismiss the popup the same
            // way.
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            OnHardwareBackButton = BackCommand;
        }

        public override Task OnInitializeAsync(INavigationParameters parameters)
        {
            if (parameters.TryGetValue("Dialog", out IPopupDialogBase dialog))
            {
                Dialog = dialog;
            }

            // Alert and error models don't declare IActionPopupDialog, and a null ActionFunc is
            // skipped too, so ActionCommand stays null in those cases.
            if (Dialog is IActionPopupDialog actionDialog && actionDialog.ActionFunc != null)
            {
                ActionCommand = HandledByPrismAsync(async () =>
                {
                    // The callback finishes before DefaultBackAsync closes the popup, and IsBusy
                    // stays true across both awaits.
                    IsBusy = true;

                    await actionDialog.ActionFunc();
                    await DefaultBackAsync();

                    IsBusy = false;
                });
            }

            return base.OnInitializeAsync(parameters);
        }
    }
}
