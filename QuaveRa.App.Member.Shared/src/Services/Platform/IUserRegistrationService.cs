/*
 * Registers a user from a UserRegistrationData object, synchronously and with no result.
 */
using QuaveRa.App.Common.Services;

namespace QuaveRa.App.Member.Shared.Services.Platform
{
    public interface IUserRegistrationService
    {
        void RegisterUser(UserRegistrationData userRegistrationData);
    }
}
