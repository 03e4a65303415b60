/*
 * Declares the app's dialogs: action sheets, alerts, text and date prompts, confirmations and
 * toasts. Most kinds come in two forms. One takes a config object whose OnAction callback gets the
 * outcome and returns an IDisposable, and the other is an async form whose Task yields the
 * outcome. AlertAsync and the toasts have only one of these forms. IStandardDialogConfig and
 * IStandardDialogResult give the shared Title/Message and Ok/Value shapes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.App.Common.Contracts.Dialog;

namespace QuaveRa.App.Member.Shared.Services.Dialog
{
    /// <summary>
    /// This interface is a mirror of Acr.UserDialogs.
    /// We don't use Acr.UserDialogs in our PCE's primarily to achieve further abstraction from more obscure libs. We also want some things to behave in a very specific, non-native way.
    /// </summary>
    public interface IDialogService
    {
        IDisposable ActionSheet(ActionSheetConfig config);
        /// <summary>
        /// The button texts come last as a params array, cancelButtonIndex defaults to -1, and the
        /// Task yields a string.
        /// </summary>
        Task<string> ActionSheetAsync(
            string title,
            string cancel,
            string destructive,
            CancellationToken? cancelToken = null,
            int cancelButtonIndex = -1,
            params string[] buttons);

        Task AlertAsync(
            string message,
            string title = null,
            string okText = null,
            CancellationToken? cancelToken = null);

        IDisposable Prompt(PromptConfig config);
        Task<PromptResult> PromptAsync(
            string message,
            string title = null,
            string okText = null,
            string cancelText = null,
            string placeholder = "",
            InputType inputType = InputType.Default,
            CancellationToken? cancelToken = null
        );

        Task<PromptResult> PromptAsync(PromptConfig config, CancellationToken? cancelToken = null);

        IDisposable DatePrompt(DatePromptConfig config);
        Task<DatePromptResult> DatePromptAsync(
            DatePromptConfig config,
            CancellationToken? cancelToken = null);
        Task<DatePromptResult> DatePromptAsync(string title = null,
            DateTime? selectedDate = null,
            CancellationToken? cancelToken = null);

        IDisposable Confirm(ConfirmConfig config);
        Task<bool> ConfirmAsync(string message,
            string title = null,
            string okText = null,
            string cancelText = null,
            bool destructive = false,
            CancellationToken? cancelToken = null);
        Task<bool> ConfirmAsync(ConfirmConfig config,
            CancellationToken? cancelToken = null);

        IDisposable Toast(string title, TimeSpan? dismissTimer = null);
        IDisposable Toast(ToastConfig cfg);
    }

    /// <summary>
    /// Implemented by AlertConfig, ConfirmConfig and PromptConfig. DatePromptConfig and
    /// ActionSheetConfig have a Title but do not implement it.
    /// </summary>
    public interface IStandardDialogConfig
    {
        string Title { get; set; }
        string Message { get; set; }
    }

    /// <summary>
    /// AbstractStandardDialogResult implements this, and DatePromptResult derives from it with a
    /// DateTime Value.
    /// </summary>
    public interface IStandardDialogResult<T>
    {
        bool Ok { get; }
        T Value { get; }
    }

    public enum InputType
    {
        /// <summary>
        /// Only Default is pinned to 0; the rest follow in order from 1.
        /// </summary>
        Default = 0,
        Email,
        Name,
        Number,
        DecimalNumber,
        Password,
        NumericPassword,
        Phone,
        Url
    }

    public enum ToastPosition
    {
        Top,
        Bottom
    }
}
