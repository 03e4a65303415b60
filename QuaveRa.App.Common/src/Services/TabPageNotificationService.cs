/*
 * Broadcasts changes to a tab page's notification state. NotifyTabNotificationStateChanged wraps
 * the page id and flag in TabPageStateEventArgs and raises NotificationStateUpdated synchronously
 * on the calling thread. With no subscribers, the call does nothing.
 */
using System;

namespace QuaveRa.App.Common.Services
{
    public class TabPageNotificationService : ITabPageNotificationService
    {
        public event EventHandler<TabPageStateEventArgs> NotificationStateUpdated;

        public void NotifyTabNotificationStateChanged(string pageId, bool notificationState)
        {
            NotificationStateUpdated?.Invoke(this, new TabPageStateEventArgs(pageId, notificationState));
        }
    }

    public class TabPageStateEventArgs : EventArgs
    {
        public string PageId { get; set; }
        public bool NotificationActive { get; set; }

        public TabPageStateEventArgs(string pageId, bool notificationActive)
        {
            this.PageId = pageId;
            this.NotificationActive = notificationActive;
        }
    }
}
