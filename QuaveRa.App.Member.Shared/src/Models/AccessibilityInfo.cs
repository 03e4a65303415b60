/*
 * Pairs a name with help text; its string form joins both with a space, trimmed.
 */
namespace QuaveRa.App.Member.Shared.Models
{
    public class AccessibilityInfo
    {
        public string Name { get; set; }
        public string HelpText { get; set; }

        public override string ToString()
        {
            return (Name + " " + HelpText).Trim();
        }
    }
}
