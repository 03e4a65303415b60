/*
 * Wraps the Braze SDK: initialise, log a user in and out, and set string custom attributes.
 */
namespace QuaveRa.App.Member.Shared.Services.Messaging
{
    public interface IBrazeService
    {
        void Init();

        void Login(string userId);

        void Logout();

        void SetCustomAttribute(string attribute, string value);
    }
}
