/*
 * Turns each dialog request into a model and asks the navigation helper to open PopupDialogPage
 * with it under the "Dialog" key, which PopupDialogPageViewModel reads back; snackbars go to
 * SnackbarPage under "Snackbar". SetNavigationHelper has to run first: the dialog path uses the
 * helper without a null check, while the snackbar path just returns a completed task when no
 * helper is set.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Helpers.Navigation;
using QuaveRa.App.Member.Shared.PopupDialog.Models;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Snackbars.Models;

namespace QuaveRa.App.Member.Shared.PopupDialog.Services
{
    public class PopupDialogService : IPopupDialogService
    {
        private INavigationHelper _navigationHelper;

        /// <summary>
        /// buttonText defaults to null and the icon to Tick; both pass straight into the model.
        /// </summary>
        public Task AlertAsync(string title, string description, string buttonText = null, DialogIcons icon = DialogIcons.Tick)
        {
            var alert = new AlertPopupDialog(title, description, buttonText, icon);
            return NavigateToPopupDialogPage(alert);
        }

        public Task ConfirmAsync(string title, string description, string confirmButtonText, Func<Task> confirmFunc, string cancelButtonText = null)
        {
            // The model's constructor takes cancelButtonText before confirmFunc, so arguments are
            // reordered here.
            var confirmDialog = new ConfirmPopupDialog(title, description, confirmButtonText, cancelButtonText, confirmFunc);
            return NavigateToPopupDialogPage(confirmDialog);
        }

        public Task ErrorAsync(string description, string title = null, string buttonText = null)
        {
            var error = new ErrorPopupDialog(title, description, buttonText);
            return NavigateToPopupDialogPage(error);
        }

        public Task WarningAsync(string title, string description, string actionButtonText, Func<Task> actionFunc, string cancelButtonText = null)
        {
            // Here the callback goes before the button texts, matching WarningPopupDialog's
            // parameter order.
            var warningDialog = new WarningPopupDialog(title, description, actionFunc, actionButtonText, cancelButtonText);
            return NavigateToPopupDialogPage(warningDialog);
        }

        public Task CreateSnackbar(SnackbarType type, string text)
        {
            // Snackbar takes text first, the reverse of this method's parameters.
            var snackbar = new Snackbars.Models.Snackbar(text, type);
            return NavigateToPopupSnackbarPage(snackbar);
        }

        public void SetNavigationHelper(INavigationHelper navigationHelper)
        {
            // Any later call replaces the helper for all following requests.
            _navigationHelper = navigationHelper;
        }

        private Task NavigateToPopupDialogPage(IPopupDialogBase dialog)
            => _navigationHelper.OnNavigateRequest(nameof(PopupDialogPage), null, new NavigationParameters
            {
                { "Dialog", dialog }
            });

        private Task NavigateToPopupSnackbarPage(ISnackbar snackbar)
        {
            if (_navigationHelper == null)
                return Task.CompletedTask;

            return _navigationHelper.OnNavigateRequest("SnackbarPage", null, new NavigationParameters
            {
                { "Snackbar", snackbar }
            });
        }
    }
}
