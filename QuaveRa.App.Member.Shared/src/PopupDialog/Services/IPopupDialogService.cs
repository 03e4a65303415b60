/*
 * Declares popup dialogs: an alert with an icon, a confirm and a warning that each run an async
 * delegate, an error, and a snackbar. A navigation helper is supplied through SetNavigationHelper.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Helpers.Navigation;
using QuaveRa.App.Member.Shared.PopupDialog.Models;
using QuaveRa.App.Member.Shared.Snackbars.Models;

namespace QuaveRa.App.Member.Shared.PopupDialog.Services
{
    public interface IPopupDialogService
    {
        Task AlertAsync(string title, string description, string buttonText = null, DialogIcons icon = DialogIcons.Tick);

        Task ConfirmAsync(string title, string description, string confirmButtonText, Func<Task> confirmFunc, string cancelButtonText = null);

        /// <summary>
        /// Unlike the other methods, description comes before title here, and title is optional.
        /// </summary>
        Task ErrorAsync(string description, string title = null, string buttonText = null);

        Task WarningAsync(string title, string description, string actionButtonText, Func<Task> actionFunc, string cancelButtonText = null);

        Task CreateSnackbar(SnackbarType type, string text);

        void SetNavigationHelper(INavigationHelper navigationHelper);
    }
}
