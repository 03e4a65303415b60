/*
 * Backs a developer test page where each command opens one kind of dialog through the injected
 * dialog service: a toast, an action sheet, a date prompt or a text input prompt. The constructor
 * wires each command to a private handler through the base class's command helpers. The awaited
 * dialog results are discarded, because the page only exercises how each dialog looks and behaves.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Member.Shared.Services.Dialog;
using QuaveRa.App.Member.Shared.Views;

namespace QuaveRa.App.Member.Shared.Developer.Popups
{
    public class DialogTestPageViewModel : ViewModelBase
    {
        private readonly IDialogService _dialogService;

        public ICommand LoadToaster { get; }

        public ICommand ActionPrompt { get; }

        public ICommand DatePrompt { get; }

        public ICommand InputPrompt { get; }

        public DialogTestPageViewModel(IViewModelBaseServices baseViewModelServices, IDialogService dialogService) : base(baseViewModelServices)
        {
            _dialogService = dialogService;
            PageTitle = "Test Dialogs";
            // The toast call is not awaited, so it takes the synchronous helper, unlike the other
            // three commands.
            LoadToaster = HandledByPrism(LoadToasterRequest);
            ActionPrompt = HandledByPrismAsync(ActionSheetRequest);
            DatePrompt = HandledByPrismAsync(DateRequest);
            InputPrompt = HandledByPrismAsync(InputPromptRequest);
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
        }

        private void LoadToasterRequest()
        {
            _dialogService.Toast("Test Toast");
        }

        private async Task ActionSheetRequest()
        {
            await _dialogService.ActionSheetAsync("Title", "Cancel Button", "Destructive", null, -1, "Button 1", "Button 2", "Button 3");
        }

        private async Task DateRequest()
        {
            await _dialogService.DatePromptAsync("Date Needed");
        }

        private async Task InputPromptRequest()
        {
            await _dialogService.PromptAsync("Prompt Message", "Title", "Ok", "Cancel", "PlaceHolder", InputType.Default);
        }
    }
}
