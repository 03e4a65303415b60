/*
 * Lets a developer trigger each kind of snackbar and request navigation by this page's name. The
 * view model exposes three labels; choosing one passes it through a command to a switch that asks
 * the popup dialog service for the matching snackbar with a fixed message. Closing and the
 * hardware back button share one command.
 */
using QuaveRa.App.Member.Shared.Snackbars.Models;
using QuaveRa.App.Member.Shared.Views;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Developer.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SnackbarTestPage : PgContentPage
    {
        public SnackbarTestPage()
        {
            InitializeComponent();
        }
    }

    public class SnackbarTestPageViewModel : ViewModelBase
    {
        public SnackbarTestPageViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            // These labels must match the case strings in SnackbarSelectedAsync exactly, or
            // choosing one shows nothing.
            Snackbars = new System.Collections.Generic.List<string> { "Positive", "Neutral", "Negative" };

            SnackbarSelectedCommand = HandledByPrismAsync<string>(SnackbarSelectedAsync);
            NavForwardCommand = HandledByPrismAsync(NavigateForwardAsync);

            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
            // The back button reuses the close command, so both leave the page the same way.
            OnHardwareBackButton = CloseCommand;
        }

        private async System.Threading.Tasks.Task SnackbarSelectedAsync(string type)
        {
            // Any other string, including null, matches no case and creates no snackbar.
            switch(type)
            {
                case "Positive":
                    await PopupDialogService.CreateSnackbar(SnackbarType.Positive, "I'm positive! :)");
                    break;

                case "Neutral":
                    await PopupDialogService.CreateSnackbar(SnackbarType.Neutral, "I'm neutral. :|");
                    break;

                case "Negative":
                    await PopupDialogService.CreateSnackbar(SnackbarType.Negative, "I'm negative... :(");
                    break;
            }
        }

        /// <summary>
        /// Passes the name of this page's own class as the navigation target.
        /// </summary>
        private System.Threading.Tasks.Task NavigateForwardAsync() => OnNavigateRequest("SnackbarTestPage");

        public System.Collections.Generic.List<string> Snackbars { get; }

        public System.Windows.Input.ICommand SnackbarSelectedCommand { get; }
        public System.Windows.Input.ICommand NavForwardCommand { get; }
    }
}
