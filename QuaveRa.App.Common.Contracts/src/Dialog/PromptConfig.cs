using System;
using QuaveRa.App.Member.Shared.Services.Dialog;

namespace QuaveRa.App.Common.Contracts.Dialog
{
    /// <summary>
    /// A text prompt; OnAction gets the text entered and whether OK was chosen.
    /// </summary>
    public class PromptConfig : IStandardDialogConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; }
        public string CancelText { get; set; }
        public string Placeholder { get; set; }
        public InputType InputType { get; set; }
        public bool IsCancellable { get; set; } = true;
        public Action<PromptResult> OnAction { get; set; }
        public int? AndroidStyleId { get; set; }
    }
}
