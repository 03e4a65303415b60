/*
 * Prepares each outgoing training API request before it is sent. It first checks for internet
 * access, then adds a bearer token, an Accept-Language value and an optional brand header. Last,
 * it prefixes the relative URL under construction with the base address. The five providers are
 * injected once and kept read-only, and each request asks them for fresh values.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using QuaveRa.Training.Api.Contracts;
using QuaveRa.Training.Api.Contracts.Contracts;
using QuaveRa.Training.Api.Gateway.Exceptions;

namespace QuaveRa.Training.Api.Gateway.Clients
{
    public class ApiRequestPreprocessor : IRequestPreprocessor
    {
        private readonly IAuthTokenProvider _authTokenProvider;
        private readonly IBrandHeaderProvider _brandHeaderProvider;
        private readonly IConnectionService _connectionService;
        private readonly ICultureProvider _cultureProvider;
        private readonly IBaseTrainingUriProvider _baseUriProvider;

        public ApiRequestPreprocessor(IAuthTokenProvider authTokenProvider, IBrandHeaderProvider brandHeaderProvider, IConnectionService connectionService, ICultureProvider cultureProvider, IBaseTrainingUriProvider baseUriProvider)
        {
            _authTokenProvider = authTokenProvider;
            _brandHeaderProvider = brandHeaderProvider;
            _connectionService = connectionService;
            _cultureProvider = cultureProvider;
            _baseUriProvider = baseUriProvider;
        }

        public async Task PrepareRequestAsync(HttpClient client, HttpRequestMessage request, StringBuilder urlBuilder)
        {
            // The check runs before any provider is awaited, so an offline call throws before a
            // token is fetched or any header is set.
            if (!_connectionService.InternetAccessAvailable())
            {
                throw new ConnectionUnavailableException("UnavailableConnection");
            }

            var authToken = await _authTokenProvider.GetAuthTokenAsync();
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", authToken);

            var culture = await _cultureProvider.GetCurrentCultureNameAsync();
            request.Headers.AcceptLanguage.Add(new StringWithQualityHeaderValue(culture));

            var brandHeader = await _brandHeaderProvider.GetBrandHeaderAsync();
            // A null or empty brand value leaves the header off entirely rather than sending it
            // blank.
            if (!string.IsNullOrEmpty(brandHeader))
            {
                request.Headers.Add("X-PureBrand", brandHeader);
            }

            // A trailing slash is trimmed and exactly one is added back, so a base ending in
            // "api/" or "api" both give "api/" ahead of the relative path. A null base URI leaves
            // only "/" inserted.
            var baseUri = _baseUriProvider.GetBaseUri()?.ToString().TrimEnd('/');
            urlBuilder.Insert(0, baseUri + "/");
        }
    }
}
