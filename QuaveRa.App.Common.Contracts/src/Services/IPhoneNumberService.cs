/*
 * Single-method check that returns whether a phone number string is valid.
 */
namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IPhoneNumberService
	{
		bool IsValidPhoneNumber(string number);
	}
}
