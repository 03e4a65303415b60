/*
 * One check over a value, plus its settable failure message.
 */
namespace QuaveRa.App.Member.Shared.Validation
{
    public interface IValidationRule<T>
    {
        string ValidationMessage { get; set; }

        bool Check(T value);
    }
}
