/*
 * Validity state with a settable IsValid flag, a Validate method, and Invalidate, which takes an
 * error string.
 */
namespace QuaveRa.App.Common.Contracts.Validators
{
	public interface IValidity
	{
		bool IsValid { get; set; }

		bool Validate();

		void Invalidate(string error);
	}
}
