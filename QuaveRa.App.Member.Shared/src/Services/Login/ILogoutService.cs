/*
 * Logs out; isAuthorizedToMakeApiRequests is true when callers omit it.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.Login
{
    public interface ILogoutService
    {
        Task LogoutAsync(bool isAuthorizedToMakeApiRequests = true);
    }
}
