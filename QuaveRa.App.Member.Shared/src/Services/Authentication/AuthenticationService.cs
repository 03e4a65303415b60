/*
 * Signs a member in with the OAuth resource-owner password grant and renews access with the
 * refresh-token grant, both through IdentityModel. Each public method first reads the discovery
 * document from the configured authority through DiscoverEndpoint, then posts to the token
 * endpoint that document advertises. Every outcome is mapped into an AuthenticationResponse that
 * starts as failed, so each early return carries IsSuccessful false plus a Reason. Tokens are
 * filled in only when the token request succeeds.
 */
using IdentityModel.Client;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Contracts.Services;
using QuaveRa.App.Member.Shared.Models.Authentication;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using IAppConfiguration = QuaveRa.App.Common.Configs.IAppConfiguration;

namespace QuaveRa.App.Member.Shared.Services.Authentication
{
    [ResourceClass(Category = "MemberLoginPageText")]
    public class AuthenticationService : IAuthenticationService
    {
        private readonly IAppConfiguration _appConfiguration;

        public AuthenticationService(IAppConfiguration appConfiguration)
        {
            _appConfiguration = appConfiguration;
        }

        /// <summary>
        /// Scope includes offline_access, the standard scope for asking the server to issue a
        /// refresh token, which is what RefreshAsync later consumes.
        /// </summary>
        public async Task<AuthenticationResponse> AuthenticateAsync(string emailAddress, string password)
        {
            var response = new AuthenticationResponse
            {
                IsSuccessful = false
            };
            var client = new HttpClient();

            // discover endpoints from metadata
            var disco = await DiscoverEndpoint(client);

            // A discovery failure stops the sign-in before any credentials are sent, because there
            // is no token endpoint address to post them to.
            if (disco.IsError)
            {
                response.IsSuccessful = false;
                // Only an HTTP 503 from discovery maps to ServiceUnavailable; any other discovery
                // failure, for example a 404, is reported as WrongCredentials.
                response.Reason = disco.HttpStatusCode switch
                {
                    HttpStatusCode.ServiceUnavailable => AuthenticationResponseReason.ServiceUnavailable,
                    _ => AuthenticationResponseReason.WrongCredentials
                };
                return response;
            }

            // request token
            var tokenResponse = await client.RequestPasswordTokenAsync(new PasswordTokenRequest
            {
                Address = disco.TokenEndpoint,
                ClientId = "ro.client",
                UserName = emailAddress,
                Password = password,
                Scope = "pgcapi offline_access"
            });

            // Every token error, whatever its cause, is reported as WrongCredentials;
            // ServiceUnavailable can only come from discovery.
            if (tokenResponse.IsError)
            {
                response.IsSuccessful = false;
                response.Reason = AuthenticationResponseReason.WrongCredentials;
                return response;
            }
            else
            {
                response.AuthToken = tokenResponse.AccessToken;
                response.RefreshToken = tokenResponse.RefreshToken;
                response.IsSuccessful = true;
            }

            return response;
        }
        
        /// <summary>
        /// Uses the same discovery step and error mapping as AuthenticateAsync, but exchanges the
        /// given refresh token for new tokens with only the pgcapi scope. The RefreshToken in the
        /// result is the value the server returns, not the one passed in.
        /// </summary>
        public async Task<AuthenticationResponse> RefreshAsync(string refreshToken)
        {
            var response = new AuthenticationResponse
            {
                IsSuccessful = false
            };
            var client = new HttpClient();

            var disco = await DiscoverEndpoint(client);
            if (disco.IsError)
            {
                response.IsSuccessful = false;
                response.Reason = disco.HttpStatusCode == HttpStatusCode.ServiceUnavailable
                    ? AuthenticationResponseReason.ServiceUnavailable
                    : AuthenticationResponseReason.WrongCredentials;
                return response;
            }

            // request refresh token
            var tokenResponse = await client.RequestRefreshTokenAsync(new RefreshTokenRequest
            {
                Address = disco.TokenEndpoint,
                ClientId = "ro.client",
                Scope = "pgcapi",
                RefreshToken = refreshToken
            });

            if (tokenResponse.IsError)
            {
                response.IsSuccessful = false;
                response.Reason = AuthenticationResponseReason.WrongCredentials;
                return response;
            }
            else
            {
                response.AuthToken = tokenResponse.AccessToken;
                response.RefreshToken = tokenResponse.RefreshToken;
                response.IsSuccessful = true;
            }

            return response;
        }

        /// <summary>
        /// RequireHttps is relaxed only when Environment, lowercased, equals "development", so
        /// "Development" also relaxes it. Any other value, including an empty string, keeps HTTPS
        /// required for the authority.
        /// </summary>
        private async Task<DiscoveryDocumentResponse> DiscoverEndpoint(HttpClient client)
        {
            return await client.GetDiscoveryDocumentAsync(
                new DiscoveryDocumentRequest()
                {
                    Address = _appConfiguration.IdentityServer.Brands.Authority,
                    Policy = new DiscoveryPolicy
                    {
                        RequireHttps = _appConfiguration.Environment.ToLower() != "development"
                    }
                });
        }
    }
}
