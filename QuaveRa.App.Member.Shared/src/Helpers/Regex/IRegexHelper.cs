/*
 * Declares a test for whether some text contains at least one number.
 */
namespace QuaveRa.App.Member.Shared.Helpers.Regex
{
    public interface IRegexHelper
    {
        bool ContainsAtLeastOneNumber(string text);
    }
}
