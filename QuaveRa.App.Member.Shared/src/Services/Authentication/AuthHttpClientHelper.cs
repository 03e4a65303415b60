/*
 * Turns requests marked for authentication into bearer-authenticated ones. When the query string
 * ends with the marker parameter, the marker is cut off the URI and the stored auth token is added
 * as an Authorization header. Unmarked requests are returned unchanged.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Converters;

namespace QuaveRa.App.Member.Shared.Services.Authentication
{
    public class AuthHttpClientHelper : IAuthHttpClientHelper
    {
        private readonly IAuthTokenStorageService _authTokenStorageService;

        public AuthHttpClientHelper(IAuthTokenStorageService authTokenStorageService)
        {
            _authTokenStorageService = authTokenStorageService;
        }

        public async Task<HttpRequestMessage> UpdateRequestAsync(HttpRequestMessage request)
        {
            if (HasAuthenticateQueryParam(request.RequestUri))
            {
                request.RequestUri = RemoveAuthenticateParam(request.RequestUri);

                var token = await _authTokenStorageService.GetAuthTokenAsync();

                request.Headers.Add("Authorization", $"Bearer {token}");
            }

            return request;
        }

        private Uri RemoveAuthenticateParam(Uri uri)
        {
            if (HasAuthenticateQueryParam(uri))
            {
                var query = uri.Query;

                var builder = new UriBuilder(uri)
                {
                    Query = query.Substring(0, query.Length - (AuthenticateUrlConverter.AuthenticationQueryParam.Length + 1)).TrimStart('?')
                };

                return builder.Uri;
            }

            return uri;
        }

        private bool HasAuthenticateQueryParam(Uri uri)
        {
            // The match ignores case and must sit at the very end of the query.
            return uri.Query.EndsWith(AuthenticateUrlConverter.AuthenticationQueryParam, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
