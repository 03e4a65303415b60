using System;
using QuaveRa.App.Member.Shared.Services.Dialog;

namespace QuaveRa.App.Common.Contracts.Dialog
{
    /// <summary>
    /// An OK/Cancel question; OnAction gets true for OK and false for Cancel.
    /// </summary>
    public class ConfirmConfig : IStandardDialogConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; }
        public string CancelText { get; set; }
        public bool OkTextIsDestructive { get; set; }
        public Action<bool> OnAction { get; set; }
        public int? AndroidStyleId { get; set; }
    }
}
