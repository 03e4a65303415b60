/*
 * Contract for user dialogs: action sheets, alerts, prompts, date prompts, confirmations, progress
 * indicators and toasts. Most dialog kinds come in two forms. One is a synchronous call, usually
 * taking a config object, that returns an IDisposable or IProgressDialog. The other is an async
 * call returning a Task with the user's answer and accepting an optional nullable
 * CancellationToken. Toasts and the ShowLoading/HideLoading pair have only synchronous forms.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using QuaveRa.App.Common.Contracts.Dialog;
using QuaveRa.App.Member.Shared.Services.Dialog;

namespace QuaveRa.App.Common.Contracts.Services
{

	public interface IDialogService
	{
		IDisposable ActionSheet(ActionSheetConfig config);
		/// <summary>
		/// Because buttons is a params array, the options go last, after the optional token and
		/// cancelButtonIndex; that index defaults to -1, which lies outside any array index.
		/// </summary>
		Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, int cancelButtonIndex = -1, params string[] buttons);

		IDisposable Alert(string message, string title = null, string okText = null);
		IDisposable Alert(AlertConfig config);
		Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null);
		Task AlertAsync(AlertConfig config, CancellationToken? cancelToken = null);

		IDisposable Prompt(PromptConfig config);
		Task<PromptResult> PromptAsync(string message, string title = null, string okText = null, string cancelText = null, string placeholder = "", InputType inputType = InputType.Default, CancellationToken? cancelToken = null);
		Task<PromptResult> PromptAsync(PromptConfig config, CancellationToken? cancelToken = null);

		/// <summary>
		/// The Progress and Loading shortcuts share one parameter list and both return
		/// IProgressDialog; show defaults to true.
		/// </summary>
		IProgressDialog Progress(ProgressDialogConfig config);
		IProgressDialog Loading(string title = null, Action onCancel = null, string cancelText = null, bool show = true);
		IProgressDialog Progress(string title = null, Action onCancel = null, string cancelText = null, bool show = true);

		IDisposable DatePrompt(DatePromptConfig config);
		Task<DatePromptResult> DatePromptAsync(DatePromptConfig config, CancellationToken? cancelToken = null);
		Task<DatePromptResult> DatePromptAsync(string title = null, DateTime? selectedDate = null, CancellationToken? cancelToken = null);

		IDisposable Confirm(ConfirmConfig config);
		Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null);
		Task<bool> ConfirmAsync(ConfirmConfig config, CancellationToken? cancelToken = null);

		IDisposable Toast(string title, TimeSpan? dismissTimer = null);
		IDisposable Toast(ToastConfig cfg);

		/// <summary>
		/// These two return void, so callers must pair ShowLoading with HideLoading themselves
		/// rather than keep a returned handle.
		/// </summary>
		void ShowLoading(string title = null);
		void HideLoading();
	}
}
