/*
 * Wraps calls into the Braze SDK: setup, user login and logout, and setting custom string
 * attributes.
 */
namespace QuaveRa.App.Member.Contracts.Services
{
    public interface IBraze
    {
        void Init();

        void Login(string userId);

        void Logout();

        void SetCustomAttribute(string attribute, string value);
    }
}
