/*
 * Attempts login with an email and password, passes an ILoginServiceText along, and returns
 * success as a bool.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Text;

namespace QuaveRa.App.Member.Shared.Services.Login
{
    public interface ILoginService
    {
        Task<bool> LoginRequestAsync(string emailAddress, string password, ILoginServiceText text);
    }
}
