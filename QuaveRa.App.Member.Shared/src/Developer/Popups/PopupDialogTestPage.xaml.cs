/*
 * A developer test page that lists four dialog kinds and, when one is chosen, shows a sample popup
 * of that kind through the popup dialog service. The page class only loads its XAML. The view
 * model exposes the list of names and a command that takes the chosen name. Closing the page, by
 * command or by hardware back button, goes through the default close path.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Common;
using QuaveRa.App.Member.Shared.Google;
using QuaveRa.App.Member.Shared.PopupDialog.Models;
using QuaveRa.App.Member.Shared.Views;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Developer.Popups
{
    public partial class PopupDialogTestPage: PgContentPage
    {
        public PopupDialogTestPage()
        {
            InitializeComponent();
        }
    }

    public class PopupDialogTestPageViewModel: ViewModelBase
    {
        public List<string> Dialogs { get; }

        public ICommand DialogSelectedCommand { get; }

        public PopupDialogTestPageViewModel(IViewModelBaseServices baseViewModelServices)
            : base(baseViewModelServices)
        {
            // These strings must match the case labels in DialogSelectedAsync exactly; a name with
            // no matching case shows nothing when selected.
            Dialogs = new List<string>
            {
                "Alert",
                "Confirm",
                "Error",
                "Warning",
            };

            // The string type argument means the selected name is passed straight to
            // DialogSelectedAsync.
            DialogSelectedCommand = HandledByPrismAsync<string>(DialogSelectedAsync);

            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
            // The hardware back button runs the same command as the close action, so both leave
            // the page the same way.
            OnHardwareBackButton = CloseCommand;
        }

        private async Task DialogSelectedAsync(string type)
        {
            // A null or unknown name matches no case, so the method returns without showing a
            // dialog.
            switch (type)
            {
                case "Alert":
                    await PopupDialogService.AlertAsync(
                        "Alert",
                        "This is the alert description",
                        null, DialogIcons.Info);
                    break;
                case "Confirm":
                    await PopupDialogService.ConfirmAsync(
                        "Confirm",
                        "This is the confirm description",
                        "Yes",
                        DefaultBackAsync,
                        "No");
                    break;
                case "Error":
                    await PopupDialogService.ErrorAsync(
                        "This is the error description",
                        "Oops",
                        "OK");
                    break;
                case "Warning":
                    await PopupDialogService.WarningAsync(
                        "Warning", "This is the warning description",
                        "Do it",
                        DefaultBackAsync,
                        "OK");
                    break;
            }
        }
    }
}
