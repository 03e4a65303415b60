using System;

namespace QuaveRa.App.Common.Contracts.Dialog
{
    /// <summary>
    /// Result of a date prompt: the date picked and whether it was confirmed.
    /// </summary>
    public class DatePromptResult : AbstractStandardDialogResult<DateTime>
    {
        public DatePromptResult(bool ok, DateTime selectedDate) : base(ok, selectedDate)
        {
        }
    }
}
