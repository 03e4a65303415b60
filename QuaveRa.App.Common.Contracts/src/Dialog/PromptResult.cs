/*
 * Passes the ok flag and the entered text to the base result, and exposes the stored Value again
 * as Text.
 */
namespace QuaveRa.App.Common.Contracts.Dialog
{
    public class PromptResult : AbstractStandardDialogResult<string>
    {
        public PromptResult(bool ok, string text) : base(ok, text)
        {
        }

        public string Text { get => Value; }
    }
}
