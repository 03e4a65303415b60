/*
 * Signs in with email and password, or exchanges a refresh token; both return an
 * AuthenticationResponse.
 */
using QuaveRa.App.Member.Shared.Models.Authentication;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Contracts.Services
{
    public interface IAuthenticationService
    {
        Task<AuthenticationResponse> AuthenticateAsync(string emailAddress, string password);

        Task<AuthenticationResponse> RefreshAsync(string refreshToken);
    }
}
