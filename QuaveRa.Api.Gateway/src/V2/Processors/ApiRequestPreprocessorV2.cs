/*
 * Prepares each outgoing V2 request before it is sent. It fails fast when there is no internet
 * access. It then sets a Bearer token, an Accept-Language value and an optional brand header.
 * Finally, it prefixes the relative URL in urlBuilder with the base address. The providers are
 * awaited one after another in that order, so the connectivity check runs before any token is
 * fetched.
 */
using QuaveRa.Api.Contracts.Interfaces;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.Api.Gateway.V2.Exceptions;
using QuaveRa.Api.Gateway.V2.WellKnown;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace QuaveRa.Api.Gateway.V2.Processors
{
    public class ApiRequestPreprocessorV2 : IRequestPreprocessorV2
    {
        private readonly IAuthTokenProvider _authTokenProvider;
        private readonly IBrandHeaderProvider _brandHeaderProvider;
        private readonly IConnectionService _connectionService;
        private readonly ICultureProvider _cultureProvider;
        private readonly IBaseUriProvider _baseUriProvider;

        public ApiRequestPreprocessorV2(IAuthTokenProvider authTokenProvider,
                                        IBrandHeaderProvider brandHeaderProvider,
                                        IConnectionService connectionService,
                                        ICultureProvider cultureProvider,
                                        IBaseUriProvider baseUriProvider)
        {
            _authTokenProvider = authTokenProvider;
            _brandHeaderProvider = brandHeaderProvider;
            _connectionService = connectionService;
            _cultureProvider = cultureProvider;
            _baseUriProvider = baseUriProvider;
        }

        public async Task PrepareRequestAsync(HttpClient client, HttpRequestMessage request, StringBuilder urlBuilder)
        {
            // This check comes first so that no token or culture lookup happens when offline; the
            // thrown error carries the shared UnavailableConnection response.
            if (!_connectionService.InternetAccessAvailable())
            {
                throw new ConnectionUnavailableException(WellKnownExceptionErrors.UnavailableConnection);
            }

            string authToken = await _authTokenProvider.GetAuthTokenAsync();
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", authToken);

            string cultureName = await _cultureProvider.GetCurrentCultureNameAsync();
            request.Headers.AcceptLanguage.Add(new StringWithQualityHeaderValue(cultureName));

            string brandHeader = await _brandHeaderProvider.GetBrandHeaderAsync();
            // A null or empty brand header is left off entirely rather than sent blank.
            if (!string.IsNullOrEmpty(brandHeader))
            {
                request.Headers.Add("X-PureBrand", brandHeader);
            }

            string baseUri = _baseUriProvider.GetBaseUri()?.ToString()?.TrimEnd('/');
            urlBuilder.Insert(0, $"{baseUri}/");
        }
    }
}
