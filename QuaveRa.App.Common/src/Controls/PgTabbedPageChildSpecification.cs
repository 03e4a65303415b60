/*
 * Describes one tab for PgTabbedPage: the types to instantiate, the title, icon and automation id,
 * and the PageId that notification updates are matched on.
 */
using System;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    public class PgTabbedPageChildSpecification
    {
        public string PageId { get; set; }

        public Type NavigationPageType { get; set; }

        public Type PageType { get; set; }

        public string Title { get; set; }

        public ImageSource IconImageSource { get; set; }

        public string AutomationId { get; set; }
    }
}
