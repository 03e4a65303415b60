/*
 * Answers the Braze in-app message manager's callbacks for one IBrazeInAppMessageService. Only the
 * display decision does any work. The view open and close callbacks are empty, and the received
 * and click callbacks return false without acting.
 */
using Com.Braze.Models.Inappmessage;
using Com.Braze.UI.Inappmessage;
using Com.Braze.UI.Inappmessage.Listeners;
using Android.Runtime;
using Android.Views;
using QuaveRa.App.Member.Shared.Services.Platform;

namespace QuaveRa.App.Member.Droid.Services.Braze
{
    public class InAppMessageManagerListener : Java.Lang.Object, IInAppMessageManagerListener
    {
        private readonly IBrazeInAppMessageService _brazeInAppMessageService;

        public InAppMessageManagerListener(IBrazeInAppMessageService brazeInAppMessageService)
        {
            _brazeInAppMessageService = brazeInAppMessageService;
        }

        public void AfterInAppMessageViewClosed(IInAppMessage p0)
        {
        }

        public void AfterInAppMessageViewOpened(View p0, IInAppMessage p1)
        {
        }

        /// <summary>
        /// Shows the message now only when the service reports IsEnabled. Otherwise, including when
        /// the service is null, it asks for the message to be displayed later, so it is held back
        /// while popups are switched off or the disable counter is above zero.
        /// </summary>
        public InAppMessageOperation BeforeInAppMessageDisplayed(IInAppMessage p0)
        {
            if (_brazeInAppMessageService?.IsEnabled ?? false)
            {
                return InAppMessageOperation.DisplayNow;
            }

            return InAppMessageOperation.DisplayLater;
        }

        public void BeforeInAppMessageViewClosed(View p0, IInAppMessage p1)
        {
        }

        public void BeforeInAppMessageViewOpened(View p0, IInAppMessage p1)
        {
        }

        public bool OnInAppMessageButtonClicked(IInAppMessage message, MessageButton messageButton, InAppMessageCloser appMessageCloser)
        {
            return false;
        }

        public bool OnInAppMessageClicked(IInAppMessage message, InAppMessageCloser appMessageCloser)
        {
            return false;
        }

        public void OnInAppMessageDismissed(IInAppMessage p0)
        {
        }

        public bool OnInAppMessageReceived(IInAppMessage p0)
        {
            return false;
        }
    }
}
