/*
 * Declares comparison, template matching, query inspection and query editing over plain URL
 * strings.
 */
using System.Collections.Specialized;

namespace QuaveRa.App.Common.Contracts.Helpers
{
    public interface IUrlHelper
    {
        /// <summary>
        /// By default both path and query case and a trailing path slash are ignored; pass false to
        /// make either one significant.
        /// </summary>
        bool AreEqual(string url, string otherUrl, bool ignorePathAndQueryCase = true, bool ignoreTrailingSlashInPath = true);

        bool IsUrlFromTemplate(string url, string urlTemplate);

        NameValueCollection GetQueryParameters(string url);

        bool UrlPathEndsWith(string url, string pathEnding);

        /// <summary>
        /// ignoreCase defaults to true, so name and value matching is case-insensitive unless false
        /// is passed.
        /// </summary>
        bool UrlQueryContainsParameter(string url, string parameterName, string parameterValue, bool ignoreCase = true);

        string RemoveAllQueryParameterWithPrefix(string url, string prefix);

        string ResolveUrlTemplateVariables(string urlTemplate, UrlTemplateVariables variables);
    }
}
