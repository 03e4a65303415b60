/*
 * Declares turning API errors or message keys into translated text and showing them as toasts.
 */
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.Helpers.Dialog
{
    public interface IErrorMessageHelper
    {
        string GetTranslatedErrorMessage(ApiErrorResponse error, params object[] args);

        /// <summary>
        /// Positional arguments cannot skip ignoreError, so format arguments must follow an
        /// explicit ignoreError value or be passed by name.
        /// </summary>
        string GetTranslatedErrorMessage(string key, bool ignoreError = true, params object[] args);

        Task ShowToastErrorMessageFromErrorAsync(ApiErrorResponse error, params object[] args);

        Task ShowToastErrorMessageFromKeyAsync(string key, params object[] args);

        Task ShowToastErrorMessageAsync(string message);
    }
}
