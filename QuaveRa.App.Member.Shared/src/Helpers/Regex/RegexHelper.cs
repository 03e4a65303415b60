/*
 * Reports whether a string contains a decimal digit; null counts as having none.
 */
using System.Text.RegularExpressions;

namespace QuaveRa.App.Member.Shared.Helpers.Regex
{
    public class RegexHelper : IRegexHelper
    {
        public bool ContainsAtLeastOneNumber(string text)
        {
            if (text == null)
            {
                return false;
            }

            // One digit is enough, and \d also matches non-ASCII Unicode decimal digits.
            return global::System.Text.RegularExpressions.Regex.IsMatch(text, @"\d+");
        }
    }
}
