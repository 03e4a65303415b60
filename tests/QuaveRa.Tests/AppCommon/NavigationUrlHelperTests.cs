/*
 * Checks the string rules of NavigationUrlHelper: splitting a deep link into path and query,
 * joining path parts with a query, and adding, removing and splitting on leading and inner
 * slashes.
 */
using QuaveRa.App.Common.Contracts.Models;
using QuaveRa.App.Common.Helpers;
using Xunit;

namespace QuaveRa.Tests.AppCommon
{
    public class NavigationUrlHelperTests
    {
        private readonly NavigationUrlHelper _helper = new NavigationUrlHelper();

        [Fact]
        public void A_deep_link_splits_into_its_path_and_query_parameters()
        {
            // Traced: the path keeps its trailing slash; x appears twice and the later value, 2,
            // wins; bare "flag" has a null value; "y=a=b" has more than one '=' and also gets
            // null; so three keys remain: x, flag and y.
            Assert.True(_helper.UrlExtractPathAndQueryParameters("developer/testpage/?x=1&flag&x=2&y=a=b", out var path, out var query));

            Assert.Equal("developer/testpage/", path);
            Assert.Equal("2", query["x"]);
            Assert.Null(query["flag"]);
            Assert.Null(query["y"]);
            Assert.Equal(3, query.Count);
        }

        [Fact]
        public void A_path_without_query_has_no_parameters()
        {
            Assert.True(_helper.UrlExtractPathAndQueryParameters("/PgNavigationPage/HomePage", out var path, out var query));

            Assert.Equal("/PgNavigationPage/HomePage", path);
            Assert.Empty(query);
            // Dropping the query removes everything from '?' on, leaving the path as written.
            Assert.Equal("/PgNavigationPage/HomePage", _helper.UrlExtractPathWithoutQueryParameters("/PgNavigationPage/HomePage?tab=you"));
        }

        [Fact]
        public void Combine_joins_the_components_and_appends_the_query_with_bare_keys_for_null_values()
        {
            var query = new QueryParameters { { "gymId", "12" }, { "refresh", null } };

            // Parts are joined with '/', a key whose value is null is written bare, and an empty
            // or null query adds no '?' at all.
            Assert.Equal("TabRoot/BookingsPage?gymId=12&refresh", _helper.Combine(query, "TabRoot", "BookingsPage"));
            Assert.Equal("TabRoot/BookingsPage", _helper.Combine(new QueryParameters(), "TabRoot", "BookingsPage"));
            Assert.Equal("TabRoot/BookingsPage", _helper.Combine((QueryParameters)null, "TabRoot", "BookingsPage"));
        }

        [Fact]
        public void Root_paths_are_made_and_split_without_empty_segments()
        {
            // A leading slash is added only when missing, while PathWithoutRoot strips both of two
            // leading slashes; SplitPath drops the empty segments that the leading, doubled and
            // trailing slashes would make.
            Assert.Equal("/a/b", _helper.MakeRootPath("a/b"));
            Assert.Equal("/a/b", _helper.MakeRootPath("/a/b"));
            Assert.Equal("a/b", _helper.PathWithoutRoot("//a/b"));
            Assert.False(_helper.IsPathRooted(null));
            Assert.Equal(new[] { "a", "b" }, _helper.SplitPath("/a//b/"));
        }
    }
}
