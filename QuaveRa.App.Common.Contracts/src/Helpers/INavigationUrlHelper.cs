/*
 * Declares URL and path utilities: splitting a URL into path and QueryParameters, stripping
 * queries, splitting and rooting paths, and combining components.
 */
using System.Collections.Generic;
using QuaveRa.App.Common.Contracts.Models;

namespace QuaveRa.App.Common.Contracts.Helpers
{
    public interface INavigationUrlHelper
    {
        /// <summary>
        /// Because path and queryParams are out parameters, they are always assigned before a
        /// normal return, so a caller gets values even when the bool is false.
        /// </summary>
        bool UrlExtractPathAndQueryParameters(string url, out string path, out QueryParameters queryParams);

        string UrlExtractPathWithoutQueryParameters(string url);

        IEnumerable<string> SplitPath(string path);

        string PathWithoutRoot(string path);

        bool IsPathRooted(string path);

        string MakeRootPath(string path);

        string Combine(params string[] components);

        string Combine(QueryParameters queryParams, params string[] components);
    }
}
