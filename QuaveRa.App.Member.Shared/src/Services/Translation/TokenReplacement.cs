/*
 * Replaces fixed placeholders in text with values from app configuration: the company name, an
 * upper-cased company name, and the member services phone number. Resolve deletes zero-width
 * spaces from the result, while ResolveVoice turns them into ordinary spaces.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Common.Services;

namespace QuaveRa.App.Member.Shared.Services.Translation
{
    public class TokenReplacement : ITokenReplacement
    {
        private readonly IDictionary<string, string> _tokens;

        public TokenReplacement(
            IAppConfiguration appConfiguration)
        {
            // The company name is HTML-decoded once per token. For example, "Fit &amp; Co" becomes
            // "Fit & Co" for {company} and "FIT & CO" for {company:u}. The upper-casing uses the
            // current culture.
            _tokens = new Dictionary<string, string>
            {
                ["{company}"] = WebUtility.HtmlDecode(appConfiguration.CompanyName),
                ["{company:u}"] = WebUtility.HtmlDecode(appConfiguration.CompanyName).ToUpper(),
                ["{memberservices}"] = appConfiguration.MemberServicesPhoneNumber
            };
        }

        public string Resolve(string text)
        {
            // Each token is replaced in turn, starting from the input text, so the input must not
            // be null.
            return _tokens
                .Aggregate(
                    text,
                    (current, pair) => current.Replace(pair.Key, pair.Value)).Replace("\u200B", "");
        }

        public string ResolveVoice(string text)
        {
            return _tokens
                .Aggregate(
                    text,
                    (current, pair) => current.Replace(pair.Key, pair.Value)).Replace("\u200B", " ");
        }
    }
}
