/*
 * Holds string-level URL utilities: comparing two URLs, testing a URL against an RFC 6570 URI
 * template, reading and filtering query parameters, and expanding templates. IsUrlFromTemplate
 * binds the URL's own query values into the template. It then compares '/'- and '?'-separated
 * segments through IsMatch, where a {name} path segment in the template matches any segment.
 */
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Web;

using UriTemplate.Core;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Helpers.Urls
{
	public class UrlHelper : IUrlHelper
	{
		public bool AreEqual(string url, string otherUrl, bool ignorePathAndQueryCase = true, bool ignoreTrailingSlashInPath = true)
		{
			if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(otherUrl))
			{
				return url == otherUrl;
			}

			if (ignorePathAndQueryCase && !ignoreTrailingSlashInPath)
			{
				return url.ToUpperInvariant() == otherUrl.ToUpperInvariant();
			}

			if (ignorePathAndQueryCase)
			{
				url = url.ToUpperInvariant();
				otherUrl = otherUrl.ToUpperInvariant();
			}

			var urlInstance = new global::System.Uri(url);
			var otherUrlInstance = new global::System.Uri(otherUrl);

			// Trimming turns a root path "/" into "", so two root paths still compare equal.
			var isPathEqual = ignoreTrailingSlashInPath
				? urlInstance.AbsolutePath.TrimEnd('/') == otherUrlInstance.AbsolutePath.TrimEnd('/')
				: urlInstance.AbsolutePath == otherUrlInstance.AbsolutePath;

			return urlInstance.Scheme == otherUrlInstance.Scheme &&
				   urlInstance.Host == otherUrlInstance.Host &&
				   isPathEqual &&
				   urlInstance.Query == otherUrlInstance.Query;
		}

		public bool IsUrlFromTemplate(string url, string urlTemplate)
		{
            var urlInstance = new global::System.Uri(url);
            var queryParameters = HttpUtility.ParseQueryString(urlInstance.Query);
            var templateVariables = new UrlTemplateVariables();

            // Every named query parameter of the URL becomes a template variable, so the resolved
            // template echoes the URL's own query values; a valueless one (null key) is skipped.
            foreach (var key in queryParameters.AllKeys.Where(k => k != null))
            {
                templateVariables.Add(key, queryParameters[key]);
            }

            var urlTemplateInstance = new UriTemplate.Core.UriTemplate(urlTemplate);
            var resolvedUrlTemplate = urlTemplateInstance.BindByName(templateVariables);
            char[] delimiterCharacters = { '/', '?' };

            var splitUrl = url.Split(delimiterCharacters, global::System.StringSplitOptions.RemoveEmptyEntries);
            var splitUrlTemplateResolved = resolvedUrlTemplate.ToString().Split(delimiterCharacters, global::System.StringSplitOptions.RemoveEmptyEntries);
            // The raw template splits on '/' only, so a query expansion stays attached to its last
            // segment.
            var splitUrlTemplate = urlTemplate.Split(new[] { '/' }, global::System.StringSplitOptions.RemoveEmptyEntries);

            // In the raw-template comparison each {name} segment can stand for any URL segment.
            if (IsMatch(splitUrl, splitUrlTemplateResolved) || IsMatch(splitUrl, splitUrlTemplate))
            {
                return true;
            }

            // Check case where template ends with a query expansion, e.g. "/refer-a-friend{?Source}"
            int endOfPathIndex = urlTemplate.IndexOf("{?", global::System.StringComparison.Ordinal);

            if (endOfPathIndex > -1)
            {
                // Takes the template text before "{?", attaches the query that the binding
                // produced, and compares the rebuilt URL segment by segment.
                var endResolvedUrlTemplate = new global::System.UriBuilder(urlTemplate.Substring(0, endOfPathIndex));
                endResolvedUrlTemplate.Query = resolvedUrlTemplate.Query;

                var splitEndResolvedUrlTemplate = endResolvedUrlTemplate.Uri.ToString().Split(delimiterCharacters, global::System.StringSplitOptions.RemoveEmptyEntries);

                return IsMatch(splitUrl, splitEndResolvedUrlTemplate);
            }

            return false;
		}

		/// <summary>
		/// Repeated keys come back comma-joined from the collection's indexer, and valueless
		/// parameters sit under a null key.
		/// </summary>
		public NameValueCollection GetQueryParameters(string url)
		{
			var uri = new global::System.UriBuilder(url);
			return HttpUtility.ParseQueryString(uri.Query);
		}

		public bool UrlPathEndsWith(string url, string pathEnding)
		{
			pathEnding = pathEnding.TrimEnd('/');
			var uri = new global::System.UriBuilder(url);

			return uri.Path.TrimEnd('/').EndsWith(pathEnding);
		}

		/// <summary>
		/// A missing parameter yields null, which compares equal only to a null expected value. A
		/// repeated parameter is compared as its comma-joined text.
		/// </summary>
		public bool UrlQueryContainsParameter(string url, string parameterName, string parameterValue, bool ignoreCase = true)
		{
			var queryParameters = GetQueryParameters(url);
			return string.Compare(queryParameters[parameterName], parameterValue, ignoreCase) == 0;
		}

        /// <summary>
        /// Remove all query parameters where parameter begins with the specified prefix.
        /// e.g. if the url query is ?uid_source=uac&amp;uid_medium=cpc&amp;uid_campaign=jan-2021-ncb&amp;uid_day=01.01.2021&amp;foo=bar
        /// with prefix uid_ then the returned url query should be ?foo=bar
        /// </summary>
        public string RemoveAllQueryParameterWithPrefix(string url, string prefix)
        {
            var queryParameters = GetQueryParameters(url);
            // Keys are compared case-insensitively. The null key of valueless parameters is kept.
            var keysToKeep = queryParameters.AllKeys.Where(k => k == null || !k.StartsWith(prefix, global::System.StringComparison.InvariantCultureIgnoreCase));

            var builder = new StringBuilder();
            foreach (var key in keysToKeep)
            {
                // Each value is appended encoded, once per value of a repeated key; a valueless
                // parameter (null key) is written as its value alone.
                foreach (var value in queryParameters.GetValues(key))
                {
                    // ParseQueryString has already decoded keys and values, so they are escaped
                    // again here, e.g. a "+" read as a space is written as "%20".
                    builder.Append((key == null ? "" : global::System.Uri.EscapeDataString(key) + "=") + global::System.Uri.EscapeDataString(value) + "&");
                }
            }

            if (builder.Length > 0)
            {
                // Drops the trailing '&'; UriBuilder adds the leading '?'. With no kept keys the
                // query stays empty.
                builder.Remove(builder.Length - 1, 1);
            }

            // Host, path and fragment of the input URL are kept; only the query is replaced.
            var uri = new global::System.UriBuilder(url);
            uri.Query = builder.ToString();

            return uri.Uri.ToString();
        }

		public string ResolveUrlTemplateVariables(string urlTemplate, UrlTemplateVariables variables)
		{
			var urlTemplateBuilder = new UriTemplate.Core.UriTemplate(urlTemplate);
			var uri = urlTemplateBuilder.BindByName(variables);
			return uri.ToString();
		}

		/// <summary>
		/// Segments must align one to one. A pair matches when the two are equal ignoring case,
		/// when the template segment is a {name} path parameter, or when both are equal after
		/// URL-decoding, e.g. "a%20b" and "a b".
		/// </summary>
		private bool IsMatch(string[] urlComponents, string[] urlTemplateComponents)
		{
			if (urlComponents.Length != urlTemplateComponents.Length)
			{
				return false;
			}

			var isRestMatch = true;
			// The loop stops at the first pair that fails all three tests.
			for (var i = 0; i < urlComponents.Length && isRestMatch; i++)
			{
				var component = urlComponents[i];
				var templateComponent = urlTemplateComponents[i];

                if (!string.Equals(component, templateComponent, global::System.StringComparison.InvariantCultureIgnoreCase) && !IsUriTemplatePathParameter(templateComponent)
                    && HttpUtility.UrlDecode(component) != HttpUtility.UrlDecode(templateComponent))
				{
					isRestMatch = false;
				}
			}

			return isRestMatch;
		}

		/// <summary>
		/// "{id}" counts as a path parameter. "{?x}" and "{id}{?x}" do not, because they contain
		/// '?'.
		/// </summary>
		private bool IsUriTemplatePathParameter(string text)
		{
			return text.StartsWith("{") && text.EndsWith("}") && !text.Contains("?");
		}
	}
}
