/*
 * Reports translation failures as error popups titled "Translation Error". It posts them to the UI
 * thread through Device.BeginInvokeOnMainThread and returns Handled without waiting for the popup.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.PopupDialog.Services;
using Xamarin.Forms;
namespace QuaveRa.App.Member.Shared.ErrorHandlers.App.Handlers
{
    public class TranslationErrorHandler : ITranslationErrorHandler
    {
        private readonly IPopupDialogService _popupDialogService;
        private readonly ICommonFeatureSwitchService _commonFeatureSwitchService;
        public TranslationErrorHandler(IPopupDialogService popupDialogService, ICommonFeatureSwitchService commonFeatureSwitchService)
        {
            _popupDialogService = popupDialogService;
            _commonFeatureSwitchService = commonFeatureSwitchService;
        }
        public ErrorResult HandleError(string description)
        {
            // The synchronous variant posts the popup without checking the
            // AlertOnTranslationErrors switch.
            Device.BeginInvokeOnMainThread(() => _popupDialogService.ErrorAsync(description, "Translation Error"));
            return ErrorResult.Handled;
        }
        public async Task<ErrorResult> HandleErrorAsync(string description)
        {
            // When the switch is off, the description is dropped and Handled is still returned.
            if (_commonFeatureSwitchService.AlertOnTranslationErrors)
            {
                // The lambda is only queued, so the returned result does not wait for the popup.
                Device.BeginInvokeOnMainThread(async () => await _popupDialogService.ErrorAsync(description, "Translation Error"));
            }
            return await Task.FromResult(ErrorResult.Handled);
        }
    }
}
