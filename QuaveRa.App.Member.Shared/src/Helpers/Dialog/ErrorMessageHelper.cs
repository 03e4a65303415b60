/*
 * Turns API error responses or translation keys into localized messages from the ErrorHandlersText
 * group and shows them as toasts. Toasts are throttled: a semaphore serializes callers, and a
 * toast appears only if more than five seconds have passed since the last one shown. Other toasts
 * are dropped, not queued. The last-shown instant is shared by all callers of this instance.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NodaTime;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.ErrorHandlers.Common;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Services.Dialog;

namespace QuaveRa.App.Member.Shared.Helpers.Dialog
{
    public class ErrorMessageHelper : IErrorMessageHelper
    {
        private const int ToastDisplayDurationSeconds = 5;
        /// <summary>
        /// A single slot makes the check and update of the last-toast instant one step for
        /// concurrent callers.
        /// </summary>
        private readonly SemaphoreSlim _toastLock = new SemaphoreSlim(1, 1);

        private readonly ITranslationService _translationService;
        private readonly IDateProvider _dateProvider;
        private readonly IDialogService _dialogService;
        private Instant _instantOfLastErrorToastMessage;

        public ErrorMessageHelper(
            ITranslationService translationService,
            IDateProvider dateProvider,
            IDialogService dialogService)
        {
            _translationService = translationService;
            _dateProvider = dateProvider;
            _dialogService = dialogService;
            // Starts six seconds in the past, one more than the display duration, so the first
            // toast is shown at once.
            _instantOfLastErrorToastMessage = _dateProvider.GetCurrentDateTimeInstant().Minus(Duration.FromSeconds(6));
        }

        /// <summary>
        /// Prefers the first inner error's key and falls back to MessageId. Only the fallback
        /// throws ErrorHandlerException when no translation exists.
        /// </summary>
        public string GetTranslatedErrorMessage(ApiErrorResponse error, params object[] args)
        {
            string translatedMessage = null;

            // The is true check also covers a null InnerErrors.
            if (error.InnerErrors?.Any() is true)
            {
                string innerKey = error.InnerErrors.First().Key;
                translatedMessage = GetTranslatedErrorMessage(innerKey, true, args);
            }

            if (string.IsNullOrEmpty(translatedMessage))
            {
                translatedMessage = GetTranslatedErrorMessage(error.MessageId, false, args);
            }

            return translatedMessage;
        }

        /// <summary>
        /// A missing translation returns it as is when ignoreError is set and throws otherwise. A
        /// found translation is used as a composite format, so "Retry in {0}s" with 5 becomes
        /// "Retry in 5s".
        /// </summary>
        public string GetTranslatedErrorMessage(string key, bool ignoreError = true, params object[] args)
        {
            string translation = _translationService.GetTranslation(key, "ErrorHandlersText", false, false, true);

            if (string.IsNullOrEmpty(translation))
            {
                if (ignoreError)
                {
                    return translation;
                }

                throw new ErrorHandlerException($"Unable to find translation for key: {key}");
            }

            return string.Format(translation, args);
        }

        public Task ShowToastErrorMessageFromErrorAsync(ApiErrorResponse error, params object[] args)
        {
            string message = GetTranslatedErrorMessage(error, args);

            return ShowToastErrorMessageAsync(message);
        }

        public Task ShowToastErrorMessageFromKeyAsync(string key, params object[] args)
        {
            string message = GetTranslatedErrorMessage(key, false, args);

            return ShowToastErrorMessageAsync(message);
        }

        public async Task ShowToastErrorMessageAsync(string message)
        {
            await _toastLock.WaitAsync();
            try
            {
                Instant now = _dateProvider.GetCurrentDateTimeInstant();

                // Strictly greater, so with the last toast at t a call at t+5s is dropped and one
                // at t+5.1s is shown.
                if (now.Minus(_instantOfLastErrorToastMessage).TotalSeconds > ToastDisplayDurationSeconds)
                {
                    _instantOfLastErrorToastMessage = now;
                    _dialogService.Toast(message, TimeSpan.FromSeconds(ToastDisplayDurationSeconds));
                }
            }
            finally
            {
                // Released in finally so that a throwing toast does not block every later caller.
                _toastLock.Release();
            }
        }
    }
}
