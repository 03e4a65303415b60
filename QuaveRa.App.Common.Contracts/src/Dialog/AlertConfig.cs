using System;
using QuaveRa.App.Member.Shared.Services.Dialog;

namespace QuaveRa.App.Common.Contracts.Dialog
{
    /// <summary>
    /// An alert with one button; OnAction runs when it is dismissed.
    /// </summary>
    public class AlertConfig : IStandardDialogConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; }
        public Action OnAction { get; set; }
        public int? AndroidStyleId { get; set; }
    }
}
