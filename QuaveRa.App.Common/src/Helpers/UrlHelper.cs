/*
 * Checks the path ending and a query parameter of a URL, using UriBuilder to parse it and
 * HttpUtility to read the query.
 */
using System;
using System.Web;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Common.Helpers
{
    public class UrlHelper : IUrlHelper
    {
        public bool UrlPathEndsWith(string url, string pathEnding)
        {
            // Trailing slashes are trimmed on both sides, so "/a/b/" matches both "b" and "b/".
            // The check is a plain suffix test, so "/ab" also matches "b".
            pathEnding = pathEnding.TrimEnd('/');
            var urlBuilder = new UriBuilder(url);
            return urlBuilder.Path.TrimEnd('/').EndsWith(pathEnding);
        }

        public bool UrlQueryContainsParameter(string url, string parameterName, string parameterValue, bool ignoreCase = true)
        {
            var urlBuilder = new UriBuilder(url);
            var query = HttpUtility.ParseQueryString(urlBuilder.Query);
            // A missing parameter is null and matches only a null parameterValue. Case is ignored
            // by default.
            return string.Compare(query[parameterName], parameterValue, ignoreCase) == 0;
        }
    }
}
