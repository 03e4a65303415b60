/*
 * Exposes whether a logout is in progress, alongside the asynchronous logout call.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Contracts.Services
{
    public interface ILogoutService
    {
        bool IsLoggingOut { get; }

        Task LogoutAsync();
    }
}
