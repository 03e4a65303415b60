// Stand-in for the Android dialog service (native alerts, confirms, prompts, date pickers, action sheets, toasts): records each dialog and answers as a user who dismisses it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.App.Common.Contracts.Dialog;
using QuaveRa.App.Member.Shared.Services.Dialog;

namespace QuaveRa.Host.Droid
{
    /// <summary>One dialog as the user sees it: its kind, title, message and buttons.</summary>
    public sealed class HostDialog
    {
        public HostDialog(string kind, string title, string message, IEnumerable<string> buttons)
        {
            Kind = kind;
            Title = title;
            Message = message;
            Buttons = buttons.Where(b => b != null).ToList();
        }

        /// <summary>Alert, Confirm, Prompt, DatePrompt, ActionSheet or Toast.</summary>
        public string Kind { get; }

        public string Title { get; }

        public string Message { get; }

        public IReadOnlyList<string> Buttons { get; }

        public override string ToString() => $"{Kind}: {Title} {Message} [{string.Join(", ", Buttons)}]".Replace("  ", " ");
    }

    /// <summary>
    /// Without a scripted answer (HostDevice.DialogAnswer) each dialog is dismissed: an alert closes, a confirm
    /// answers no, a prompt or date picker is cancelled, an action sheet answers its cancel button.
    /// Scripted answers: Confirm a bool, Prompt a string, DatePrompt a DateTime, ActionSheet a button's text.
    /// </summary>
    public class HostDialogService : IDialogService
    {
        public IDisposable ActionSheet(ActionSheetConfig config)
        {
            var options = config.Options.Where(o => o.IsVisible).ToList();
            var answer = Ask(new HostDialog("ActionSheet", config.Title, null,
                options.Select(o => o.Text).Concat(new[] { config.Destructive?.Text, config.Cancel?.Text }))) as string;
            var chosen = options.Concat(new[] { config.Destructive }).FirstOrDefault(o => o != null && o.Text == answer) ?? config.Cancel;
            chosen?.Action?.Invoke();
            return Disposable.Empty;
        }

        public Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, int cancelButtonIndex = -1, params string[] buttons)
        {
            var answer = Ask(new HostDialog("ActionSheet", title, null, buttons.Concat(new[] { destructive, cancel })));
            return Task.FromResult(answer as string ?? cancel);
        }

        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
        {
            Ask(new HostDialog("Alert", title, message, new[] { okText }));
            return Task.CompletedTask;
        }

        public IDisposable Prompt(PromptConfig config)
        {
            config.OnAction?.Invoke(Prompted(config.Title, config.Message, config.OkText, config.CancelText));
            return Disposable.Empty;
        }

        public Task<PromptResult> PromptAsync(string message, string title = null, string okText = null, string cancelText = null, string placeholder = "", InputType inputType = InputType.Default, CancellationToken? cancelToken = null)
            => Task.FromResult(Prompted(title, message, okText, cancelText));

        public Task<PromptResult> PromptAsync(PromptConfig config, CancellationToken? cancelToken = null)
            => Task.FromResult(Prompted(config.Title, config.Message, config.OkText, config.CancelText));

        public IDisposable DatePrompt(DatePromptConfig config)
        {
            config.OnAction?.Invoke(DatePrompted(config.Title, config.OkText, config.CancelText, config.SelectedDate));
            return Disposable.Empty;
        }

        public Task<DatePromptResult> DatePromptAsync(DatePromptConfig config, CancellationToken? cancelToken = null)
            => Task.FromResult(DatePrompted(config.Title, config.OkText, config.CancelText, config.SelectedDate));

        public Task<DatePromptResult> DatePromptAsync(string title = null, DateTime? selectedDate = null, CancellationToken? cancelToken = null)
            => Task.FromResult(DatePrompted(title, null, null, selectedDate));

        public IDisposable Confirm(ConfirmConfig config)
        {
            config.OnAction?.Invoke(Confirmed(config.Title, config.Message, config.OkText, config.CancelText));
            return Disposable.Empty;
        }

        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, bool destructive = false, CancellationToken? cancelToken = null)
            => Task.FromResult(Confirmed(title, message, okText, cancelText));

        public Task<bool> ConfirmAsync(ConfirmConfig config, CancellationToken? cancelToken = null)
            => Task.FromResult(Confirmed(config.Title, config.Message, config.OkText, config.CancelText));

        /// <summary>
        /// The dismiss timer is ignored. On Android a toast stays on screen for its duration; here
        /// it is only recorded.
        /// </summary>
        public IDisposable Toast(string title, TimeSpan? dismissTimer = null)
        {
            HostDevice.Record(new HostDialog("Toast", title, null, Array.Empty<string>()).ToString());
            return Disposable.Empty;
        }

        public IDisposable Toast(ToastConfig cfg) => Toast(cfg.Message, cfg.Duration);

        private static bool Confirmed(string title, string message, string okText, string cancelText)
            => Ask(new HostDialog("Confirm", title, message, new[] { okText, cancelText })) is bool answer && answer;

        private static PromptResult Prompted(string title, string message, string okText, string cancelText)
        {
            var answer = Ask(new HostDialog("Prompt", title, message, new[] { okText, cancelText })) as string;
            return new PromptResult(answer != null, answer ?? string.Empty);
        }

        private static DatePromptResult DatePrompted(string title, string okText, string cancelText, DateTime? selectedDate)
        {
            var answer = Ask(new HostDialog("DatePrompt", title, null, new[] { okText, cancelText })) as DateTime?;
            return new DatePromptResult(answer.HasValue, answer ?? selectedDate ?? DateTime.Today);
        }

        /// <summary>
        /// Answers at once, unlike a native Android dialog, which waits for the user's tap: the
        /// result is the scripted answer, or null when none is set.
        /// </summary>
        private static object Ask(HostDialog dialog)
        {
            HostDevice.Record(dialog.ToString());
            return HostDevice.DialogAnswer?.Invoke(dialog);
        }
    }
}
