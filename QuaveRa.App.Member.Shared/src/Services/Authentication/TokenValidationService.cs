/*
 * Decides whether the stored auth token exists and whether it still looks usable. The token is
 * parsed as a JWT. It is accepted only when its issuer equals the configured brand authority and
 * its lifetime covers the current time, give or take five minutes. Empty or malformed tokens give
 * false.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Threading.Tasks;
using Microsoft.IdentityModel.Tokens;
using QuaveRa.App.Common.Configs;

namespace QuaveRa.App.Member.Shared.Services.Authentication
{
    public class TokenValidationService : ITokenValidationService
    {
        private readonly IAppConfiguration _appConfiguration;
        private readonly IAuthTokenStorageService _authTokenStorageService;

        public TokenValidationService(IAppConfiguration appConfiguration, IAuthTokenStorageService authTokenStorageService)
        {
            _appConfiguration = appConfiguration;
            _authTokenStorageService = authTokenStorageService;
        }

        public async Task<bool> HasAuthTokenAsync()
        {
            var token = await _authTokenStorageService.GetAuthTokenAsync();
            return !String.IsNullOrEmpty(token);
        }

        public async Task<bool> HasValidAuthTokenAsync()
        {
            var storedToken = await _authTokenStorageService.GetAuthTokenAsync();

            return IsValidToken(storedToken);
        }

        public bool IsValidToken(string token)
        {
            if (String.IsNullOrEmpty(token))
                return false;

            try
            {
                var tokenHandler = new JwtSecurityTokenHandler();
                // This only parses the token: the signature is not checked, only the issuer and
                // lifetime.
                var jwtSecurityToken = tokenHandler.ReadJwtToken(token);

                return HasValidIssuer(jwtSecurityToken.Issuer)
                    && HasValidLifetime(jwtSecurityToken.ValidFrom, jwtSecurityToken.ValidTo);
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        private bool HasValidIssuer(string issuer)
        {
            var expectedBrandedIssuer = _appConfiguration.IdentityServer.Brands.Authority;
            // Issuers are compared ordinally, ignoring case.
            return String.Equals(issuer, expectedBrandedIssuer, StringComparison.OrdinalIgnoreCase);
        }

        private static bool HasValidLifetime(DateTime? notBefore, DateTime? expires)
        {
            if (!expires.HasValue)
                return false;

            // A start time after the expiry can never be valid.
            if (notBefore.HasValue && notBefore.Value > expires.Value)
                return false;

            TimeSpan clockSkew = TimeSpan.FromMinutes(5);

            DateTime utcNow = DateTime.UtcNow;

            // With five minutes of skew at 10:00 UTC, a token starting at 10:04 passes and one
            // starting at 10:06 fails. Likewise, a token that expired at 9:56 still passes, while
            // one that expired at 9:54 fails.
            if (notBefore.HasValue && notBefore.Value > DateTimeUtil.Add(utcNow, clockSkew))
                return false;

            // if the token is not expired, then it's valid.
            return expires.Value >= DateTimeUtil.Add(utcNow, clockSkew.Negate());
        }
    }
}
