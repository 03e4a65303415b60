/*
 * Localized names for the seven weekdays, one resource-string property per day from Monday to
 * Sunday, exposed through IDaysOfWeekText.
 */
using QuaveRa.App.Common.Attributes;

namespace QuaveRa.App.Member.Shared.Text
{
    public sealed class DaysOfWeekText : IDaysOfWeekText
    {
        [ResourceString] public string Monday { get; set; }
        [ResourceString] public string Tuesday { get; set; }
        [ResourceString] public string Wednesday { get; set; }
        [ResourceString] public string Thursday { get; set; }
        [ResourceString] public string Friday { get; set; }
        [ResourceString] public string Saturday { get; set; }
        [ResourceString] public string Sunday { get; set; }
    }
}
