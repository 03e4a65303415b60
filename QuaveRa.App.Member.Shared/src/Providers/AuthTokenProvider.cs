using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Services.Authentication;

namespace QuaveRa.App.Member.Shared.Providers
{
    /// <summary>
    /// Gives the customer and training API clients the member's stored access token (the token
    /// refresh assistant renews it when a call comes back unauthorised).
    /// </summary>
    public class AuthTokenProvider : QuaveRa.Api.Contracts.Interfaces.IAuthTokenProvider, QuaveRa.Training.Api.Contracts.IAuthTokenProvider
    {
        private readonly IAuthTokenStorageService _authTokenStorageService;

        public AuthTokenProvider(IAuthTokenStorageService authTokenStorageService)
        {
            _authTokenStorageService = authTokenStorageService;
        }

        public Task<string> GetAuthTokenAsync() => _authTokenStorageService.GetAuthTokenAsync();
    }
}
