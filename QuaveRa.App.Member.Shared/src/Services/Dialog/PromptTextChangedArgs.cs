/*
 * Carries a prompt's current text and a validity flag that starts as true.
 */
namespace QuaveRa.App.Member.Shared.Services.Dialog
{
    public class PromptTextChangedArgs
    {
        public string Value { get; set; }

        public bool IsValid { get; set; } = true;
    }
}
