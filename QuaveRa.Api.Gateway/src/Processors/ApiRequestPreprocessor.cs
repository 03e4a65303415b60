/*
 * Decorates an outgoing request in a fixed order. It first checks internet access, then sets a
 * bearer token and an Accept-Language value taken from the current UI culture, and last adds a
 * brand header when the provider supplies one. The token and the brand header are fetched again on
 * every call, so any change in the providers shows up on the next request.
 */
namespace QuaveRa.Api.Gateway.Processors
{
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Threading.Tasks;
    using QuaveRa.Api.Contracts.Interfaces;
    using QuaveRa.Api.Gateway.Exceptions;
    using QuaveRa.Common.Contracts.Clients;
    using IAuthTokenProvider = QuaveRa.Api.Contracts.Interfaces.IAuthTokenProvider;
    using IConnectionService = QuaveRa.Api.Contracts.Interfaces.IConnectionService;

    public class ApiRequestPreprocessor : IRequestPreprocessor
    {
        private readonly IAuthTokenProvider _authTokenProvider;
        private readonly IBrandHeaderProvider _brandHeaderProvider;
        private readonly IConnectionService _connectionService;

        public ApiRequestPreprocessor(IAuthTokenProvider authTokenProvider, IBrandHeaderProvider brandHeaderProvider, IConnectionService connectionService)
        {
            _authTokenProvider = authTokenProvider;
            _brandHeaderProvider = brandHeaderProvider;
            _connectionService = connectionService;
        }

        public async Task PrepareRequestAsync(HttpClient client, HttpRequestMessage request)
        {
            // The check runs first, so no token is fetched for a request that cannot go out, and
            // the caller gets ConnectionUnavailableException instead.
            if (!_connectionService.InternetAccessAvailable())
            {
                throw new ConnectionUnavailableException("Cannot retrieve the latest data. Please connect to the internet and try again.");
            }

            var token = await _authTokenProvider.GetAuthTokenAsync();
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            // The culture name is read from the calling thread, so two threads with different UI
            // cultures send different values, for example en-GB and fr-FR.
            var languageCulture = $"{Thread.CurrentThread.CurrentUICulture.Name}";
            request.Headers.AcceptLanguage.Add(new StringWithQualityHeaderValue(languageCulture));

            var brandHeader = await _brandHeaderProvider.GetBrandHeaderAsync();

            // A null or empty value adds nothing, and this is how NullBrandHeaderProvider turns
            // the header off.
            if (!string.IsNullOrEmpty(brandHeader))
            {
                request.Headers.Add("X-PureBrand", brandHeader);
            }
        }
    }
}
