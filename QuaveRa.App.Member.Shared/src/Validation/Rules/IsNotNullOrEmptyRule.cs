/*
 * Fails null, and for strings fails empty or whitespace-only text such as "  ". Any other non-null
 * value passes, including 0 or false.
 */
namespace QuaveRa.App.Member.Shared.Validation.Rules
{
    public class IsNotNullOrEmptyRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            if (value == null)
            {
                return false;
            }

            if (value is string s)
            {
                return !string.IsNullOrWhiteSpace(s as string);
            }
            
            return true;
        }
    }
}
