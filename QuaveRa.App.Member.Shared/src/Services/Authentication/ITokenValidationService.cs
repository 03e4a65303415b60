/*
 * Two asynchronous token checks, plus IsValidToken, which checks a token string passed in
 * synchronously.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.Authentication
{
    public interface ITokenValidationService
    {
        Task<bool> HasAuthTokenAsync();

        Task<bool> HasValidAuthTokenAsync();

        bool IsValidToken(string token);
    }
}
