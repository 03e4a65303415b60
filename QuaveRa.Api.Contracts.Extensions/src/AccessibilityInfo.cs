/*
 * Holds an accessible name and help text, joined by a space and trimmed for display.
 */
namespace QuaveRa.Api.Contracts.Extensions
{
    public class AccessibilityInfo
    {
        public string Name { get; set; }
        public string HelpText { get; set; }

        public override string ToString()
        {
            return $"{Name} {HelpText}".Trim();
        }
    }
}
