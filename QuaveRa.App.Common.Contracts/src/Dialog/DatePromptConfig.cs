/*
 * Settings passed to IDialogService.DatePrompt and DatePromptAsync. OnAction receives a
 * DatePromptResult holding the date and whether it was confirmed.
 */
using System;

namespace QuaveRa.App.Common.Contracts.Dialog
{
    /// <summary>
    /// A date picker limited to MinimumDate..MaximumDate when they are set.
    /// </summary>
    public class DatePromptConfig
    {
        public string Title { get; set; }
        public string OkText { get; set; }
        public string CancelText { get; set; }
        public DateTime? SelectedDate { get; set; }
        public DateTime? MinimumDate { get; set; }
        public DateTime? MaximumDate { get; set; }
        /// <summary>
        /// Defaults to true, so a prompt is cancellable unless set otherwise.
        /// </summary>
        public bool IsCancellable { get; set; } = true;
        public Action<DatePromptResult> OnAction { get; set; }
        public int? AndroidStyleId { get; set; }
    }
}
