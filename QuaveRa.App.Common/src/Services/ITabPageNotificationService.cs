/*
 * Lets callers report a page id's notification state, and lets others subscribe to
 * NotificationStateUpdated events.
 */
using System;

namespace QuaveRa.App.Common.Services
{
    public interface ITabPageNotificationService
    {
        event EventHandler<TabPageStateEventArgs> NotificationStateUpdated;

        void NotifyTabNotificationStateChanged(string pageId, bool notificationState);
    }
}
