/*
 * Accepts an address whose local part uses letters, digits, dots, underscores or hyphens and whose
 * domain ends in a dot plus 2 to 64 letters. Null fails.
 */
using System.Text.RegularExpressions;

namespace QuaveRa.App.Member.Shared.Validation.Rules
{
    public class IsValidEmailAddressRule : IValidationRule<string>
    {
        private const string EmailRegex = @"^[a-zA-Z0-9._-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,64}$";
        public string ValidationMessage { get; set; }

        public bool Check(string value)
        {
            if (value == null)
            {
                return false;
            }

            return Regex.IsMatch(value, EmailRegex);
        }
    }
}
