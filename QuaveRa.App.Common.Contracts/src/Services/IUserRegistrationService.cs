/*
 * Registers a user from UserRegistrationData, the same type that the tracking SetUser method
 * takes.
 */
using QuaveRa.App.Common.Contracts.DataTransfer;
using QuaveRa.App.Common.Services;

namespace QuaveRa.App.Common.Contracts.Services
{
	public interface IUserRegistrationService
	{
		void RegisterUser(UserRegistrationData userRegistrationData);
	}
}
