/*
 * String helpers for navigation paths: joining segments with "/", adding or removing a leading
 * slash, splitting on "/", and separating a path from its query string into a QueryParameters map.
 */
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Common.Contracts.Helpers;
using QuaveRa.App.Common.Contracts.Models;

namespace QuaveRa.App.Member.Shared.Helpers.Navigation
{
    public class NavigationUrlHelper : INavigationUrlHelper
    {
        public string Combine(params string[] components)
        {
            return string.Join("/", components);
        }

        public string Combine(QueryParameters queryParams, params string[] components)
        {
            var url = Combine(components);
            // Keys with a null value are written bare, so {Modal=null, id=3} with "A" and "B"
            // gives "A/B?Modal&id=3".
            var urlQueryString = queryParams != null ? queryParams.Select(kvp => kvp.Value == null ? kvp.Key : (kvp.Key + "=" + kvp.Value)) : null;

            return urlQueryString != null && urlQueryString.Any() ? url + "?" + string.Join("&", urlQueryString) : url;
        }

        public string MakeRootPath(string path)
        {
            return IsPathRooted(path) ? path : "/" + path;
        }

        public string PathWithoutRoot(string path)
        {
            return path?.TrimStart('/');
        }

        public bool IsPathRooted(string path)
        {
            return path?.StartsWith("/") ?? false;
        }

        public IEnumerable<string> SplitPath(string path)
        {
            // Empty segments are dropped, so "/A//B/" gives "A" and "B".
            return path.Split(new[] { '/' }, global::System.StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        public string UrlExtractPathWithoutQueryParameters(string url)
        {
            // Everything from the first "?" is dropped; an empty string gives null.
            var pathComponents = url.Split(new[] { '?' }, global::System.StringSplitOptions.RemoveEmptyEntries);
            return pathComponents.FirstOrDefault();
        }

        public bool UrlExtractPathAndQueryParameters(string url, out string path, out QueryParameters queryParams)
        {
            path = url;
            queryParams = new QueryParameters();

            if (url != null)
            {
                // A part with more than one "=" gets a null value, and a repeated key overwrites
                // the earlier value. Only a null url returns false, and then the path is null with
                // empty parameters.
                var pathComponents = path.Split(new[] {'?', '&'}, global::System.StringSplitOptions.RemoveEmptyEntries);

                path = pathComponents.FirstOrDefault();
                var urlParameters = pathComponents.Skip(1);
                foreach (var p in urlParameters)
                {
                    var parts = p.Split('=');

                    var key = parts.First();
                    string value = parts.Count() == 2 ? parts.Last() : null;

                    queryParams[key] = value;
                }

                return true;
            }

            return false;
        }
    }
}
