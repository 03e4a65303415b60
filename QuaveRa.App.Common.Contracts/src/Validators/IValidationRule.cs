/*
 * Generic rule whose Check tests a value of type T; ValidationMessage is settable text.
 */
namespace QuaveRa.App.Common.Contracts.Validators
{
	public interface IValidationRule<T>
	{
		string ValidationMessage { get; set; }

		bool Check(T value);
	}
}
