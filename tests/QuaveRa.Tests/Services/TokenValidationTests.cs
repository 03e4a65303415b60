/*
 * Tests TokenValidationService.IsValidToken against JWTs written by JwtSecurityTokenHandler, with
 * the stubbed identity authority as the expected issuer. The tokens vary by issuer, expiry and
 * not-before time.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Common.Configs.DataModels.IdentityServer;
using QuaveRa.App.Member.Shared.Services.Authentication;
using Xunit;

namespace QuaveRa.Tests.Services
{
    public class TokenValidationTests
    {
        private const string Authority = "https://identity.example/brands";

        private static TokenValidationService Service() => new TokenValidationService(
            Fake<IAppConfiguration>.With(("IdentityServer", _ => new IdentityServerConfig { Brands = new BrandsSubConfig { Authority = Authority } })),
            Fake<IAuthTokenStorageService>.With());

        /// <summary>
        /// notBefore defaults to one hour before expiry, so a token expiring in an hour is valid
        /// from now. The audience is "pgcapi" and there are no claims.
        /// </summary>
        private static string Token(string issuer, DateTime expires, DateTime? notBefore = null) =>
            new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken(issuer, "pgcapi", null, notBefore ?? expires.AddHours(-1), expires));

        [Fact]
        public void A_token_from_the_authority_that_has_not_expired_is_valid()
        {
            // An upper-cased issuer is still accepted, so the issuer check ignores case.
            Assert.True(Service().IsValidToken(Token(Authority.ToUpperInvariant(), DateTime.UtcNow.AddHours(1))));
        }

        [Theory]
        [InlineData(-4, true)]
        [InlineData(-6, false)]
        public void An_expired_token_is_accepted_for_five_minutes_of_clock_skew(int minutes, bool valid)
        {
            // A token 4 minutes past expiry is accepted and one 6 minutes past is refused, which
            // brackets a five-minute skew.
            Assert.Equal(valid, Service().IsValidToken(Token(Authority, DateTime.UtcNow.AddMinutes(minutes))));
        }

        [Fact]
        public void A_token_from_another_issuer_or_not_a_token_is_refused()
        {
            // A foreign issuer, a non-JWT string and null all give false rather than throwing.
            Assert.False(Service().IsValidToken(Token("https://other.example", DateTime.UtcNow.AddHours(1))));
            Assert.False(Service().IsValidToken("not-a-token"));
            Assert.False(Service().IsValidToken(null));
        }

        [Fact]
        public void A_token_not_valid_until_later_than_the_skew_is_refused()
        {
            // A not-before time 10 minutes ahead is beyond the skew, so the token is refused.
            var start = DateTime.UtcNow.AddMinutes(10);

            Assert.False(Service().IsValidToken(Token(Authority, start.AddHours(1), start)));
        }
    }
}
