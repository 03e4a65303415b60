/*
 * Carries one badge change for PgTabbedPage: the tab index, whether the badge is on, and the color
 * to show.
 */
using System;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    public class PgTabbedPageBadgeEventArgs : EventArgs
    {
        public int ItemIndex { get; set; }

        public bool IsBadgeActive { get; set; }

        public Color BadgeColor { get; set; }
    }
}
