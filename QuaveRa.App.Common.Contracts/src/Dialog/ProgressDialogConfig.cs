using System;

namespace QuaveRa.App.Common.Contracts.Dialog
{
    /// <summary>
    /// A busy dialog; OnCancel, when set, shows a cancel button with CancelText.
    /// </summary>
    public class ProgressDialogConfig
    {
        public string Title { get; set; }
        public string CancelText { get; set; }
        public Action OnCancel { get; set; }
    }
}
