/*
 * Matches a postcode pattern: either the literal GIR 0AA, or an outward code of one or two letters
 * and a digit followed by an optional digit or letter, then optional whitespace, a digit and two
 * letters.
 */
using System.Text.RegularExpressions;

namespace QuaveRa.App.Member.Shared.Validation.Rules
{
    public class IsValidPostcodeRule : IValidationRule<string>
    {
        /// <summary>
        /// The -[...] parts are .NET character-class subtraction, which removes letters from the
        /// allowed ranges. E.g. "A9 9AA" matches, but a final letter pair containing C fails.
        /// </summary>
        private const string PostcodeRegex =
            @"^(GIR 0AA)$|^((([a-zA-Z-[qvxQVX]][0-9][0-9]?)|(([a-zA-Z-[qvxQVX]][a-zA-Z-[ijzIJZ]][0-9][0-9]?)|(([a-zA-Z-[qvxQVX]][0-9][a-hjkstuwA-HJKSTUW])|([a-zA-Z-[qvxQVX]][a-zA-Z-[ijzIJZ]][0-9][abehmnprvwxyABEHMNPRVWXY]))))\s?[0-9][a-zA-Z-[cikmovCIKMOV]]{2})$";

        public string ValidationMessage { get; set; }
        
        public bool Check(string value)
        {
            if (value == null)
            {
                return false;
            }

            return Regex.IsMatch(value, PostcodeRegex);
        }
    }
}
