/*
 * Checks a phone number by trimmed length and character set. Null or empty fails; otherwise it
 * needs 10 to 17 characters made of an optional leading + followed by digits, slashes and spaces.
 */
using System.Text.RegularExpressions;

namespace QuaveRa.App.Member.Shared.Validation.Rules
{
    public class IsValidPhoneNumberRule : IValidationRule<string>
    {
        private const string PhoneNumberRegex = @"^(\+?[0-9\/ ]*)$";

        public string ValidationMessage { get; set; }

        public bool Check(string value) => IsValidPhoneNumber(value);

        private bool IsValidPhoneNumber(string number)
        {
            if (string.IsNullOrEmpty(number)) return false;

            // Trimming first keeps surrounding spaces out of the length check, e.g. "+12 3456
            // 7890" is 13 characters and passes.
            number = number.Trim();

            if (number.Length < 10 || number.Length > 17) return false;

            return Regex.IsMatch(number, PhoneNumberRegex);
        }
    }
}
