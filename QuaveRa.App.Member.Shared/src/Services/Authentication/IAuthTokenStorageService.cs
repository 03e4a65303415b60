/*
 * Stores an auth token and a refresh token separately, each with get, set and clear calls; the
 * Task<Unit> results come from System.Reactive and carry no value.
 */
using System.Reactive;
using System.Threading.Tasks;

using JetBrains.Annotations;

namespace QuaveRa.App.Member.Shared.Services.Authentication
{
    public interface IAuthTokenStorageService
    {
        Task<string> GetAuthTokenAsync();
        Task<Unit> SetAuthTokenAsync(string authToken);

        Task<Unit> ClearAuthTokenAsync();

        Task<string> GetRefreshTokenAsync();
        Task<Unit> SetRefreshTokenAsync(string refreshToken);

        Task<Unit> ClearRefreshTokenAsync();
    }
}
