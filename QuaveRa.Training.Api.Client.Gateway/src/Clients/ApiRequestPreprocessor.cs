/*
 * Prepares each outgoing request: it refuses to continue while internet access is unavailable,
 * then attaches a Bearer token and an Accept-Language value taken from the current thread's UI
 * culture.
 */
using QuaveRa.Common.Contracts.Clients;
using QuaveRa.Training.Api.Client.Gateway.Exceptions;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.Training.Api.Client.Gateway.Clients
{
    public class ApiRequestPreprocessor : IRequestPreprocessor
    {
        private readonly IAuthTokenProvider _authTokenProvider;
        private readonly IConnectionService _connectionService;

        public ApiRequestPreprocessor(IAuthTokenProvider authTokenProvider, IConnectionService connectionService)
        {
            _authTokenProvider = authTokenProvider;
            _connectionService = connectionService;
        }

        public async Task PrepareRequestAsync(HttpClient client, HttpRequestMessage request)
        {
            if (!_connectionService.InternetAccessAvailable())
            {
                throw new ConnectionUnavailableException("Cannot retrieve the latest data. Please connect to the internet and try again.");
            }

            // The token is requested only after the connection check passes, so no token call is
            // made while offline.
            var authToken = await _authTokenProvider.GetAuthTokenAsync();
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", authToken);

            var acceptLanguage = Thread.CurrentThread.CurrentUICulture.Name;
            // Add appends to the header collection, so preparing the same request twice gives it
            // two language values.
            request.Headers.AcceptLanguage.Add(new StringWithQualityHeaderValue(acceptLanguage));
        }
    }
}
