/*
 * Checks login state and submits email and password credentials with a login text object,
 * reporting both results as booleans.
 */
using QuaveRa.App.Member.Contracts.Text;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Contracts.Services
{
    public interface ILoginService
    {
        Task<bool> IsLoggedInAsync();

        Task<bool> LoginRequestAsync(string emailAddress, string password, ILoginServiceText text);
    }
}
