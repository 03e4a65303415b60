/*
 * Builds and takes apart slash-separated navigation paths. Combine joins path pieces and adds the
 * query pairs after '?'. The extract methods reverse this by splitting on '?' and '&' and then on
 * '='.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaveRa.App.Common.Contracts.Helpers;
using QuaveRa.App.Common.Contracts.Models;

namespace QuaveRa.App.Common.Helpers
{
    public class NavigationUrlHelper : INavigationUrlHelper
    {
        public string Combine(params string[] components)
        {
            // Pieces are not trimmed, so "a/" and "b" give "a//b".
            return string.Join("/", components);
        }

        public string Combine(QueryParameters queryParams, params string[] components)
        {
            var url = Combine(components);
            // A null value writes only the key, so "x", "y" with {a:1, b:null} gives "x/y?a=1&b".
            // Keys and values are not URL-encoded.
            var queryComponents = queryParams?.Select(kvp => kvp.Value == null ? kvp.Key : $"{kvp.Key}={kvp.Value}");
            if (queryComponents == null || !queryComponents.Any())
            {
                return url;
            }

            return $"{url}?{string.Join("&", queryComponents)}";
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
            return path?.StartsWith("/") == true;
        }

        public IEnumerable<string> SplitPath(string path)
        {
            // Empty segments are dropped, so "/a//b/" gives ["a", "b"].
            var result = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).ToList();

            return result;
        }

        public string UrlExtractPathWithoutQueryParameters(string url)
        {
            // Returns the text before the first '?'; an empty string gives null.
            return url.Split(new[] { '?' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
        }

        // does not strip trailing slashes. eg.
        //      "developer/testpage/?x=1&y=2" --> ("developer/testpage/", 'x'=1, 'y'=2)
        public bool UrlExtractPathAndQueryParameters(string url, out string path, out QueryParameters queryParams)
        {
            path = url;
            queryParams = new QueryParameters();

            // The first piece is the path and each later piece is one parameter, whether it
            // followed '?' or '&'.
            var pathComponents = path.Split(new[] { '?', '&' }, StringSplitOptions.RemoveEmptyEntries);
            path = pathComponents.FirstOrDefault();

            foreach (var queryParam in pathComponents.Skip(1))
            {
                var components = queryParam.Split(new[] { '=' });
                var key = components.First();
                // "a=1" gives "1" and "flag" gives null. "a=1=2" has three pieces, so its value is
                // also null. A repeated key overwrites the earlier value.
                var value = components.Count() == 2 ? components.Last() : null;
                queryParams[key] = value;
            }

            return true;
        }

    }

}
