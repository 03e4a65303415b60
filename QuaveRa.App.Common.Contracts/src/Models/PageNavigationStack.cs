/*
 * Holds a list of page names and walks it one entry at a time; Reset must run before CurrentPage
 * or MoveNextPage, because the enumerator is only created there.
 */
using QuaveRa.App.Member.Shared.Helpers.Navigation;
using System.Collections.Generic;

namespace QuaveRa.App.Common.Contracts.Models
{
    public class PageNavigationStack
    {
        public bool IsBrowserNavigation { get; set; }
        public bool IsRootedNavigation { get; set; }
        public IList<string> Pages { get; set; }
        public QueryParameters QueryParams { get; set; }

        private IEnumerator<string> Navigation { get; set; }

        public string CurrentPage => Navigation.Current;

        public void Reset()
        {
            Navigation = Pages.GetEnumerator();
            MoveNextPage();
        }

        public bool MoveNextPage() => Navigation.MoveNext();
    }
}
