/*
 * Adapts a .NET callback to the Braze event subscriber interface, invoking it only for
 * content-cards-updated events and ignoring any other event passed to Trigger.
 */
using System;
using Com.Braze.Events;
using Java.Lang;

namespace QuaveRa.App.Member.Droid.Services.Braze
{
    public class BrazeContentCardSubscriber : Java.Lang.Object, IEventSubscriber
    {
        private Action _contentRefreshedAction;

        public BrazeContentCardSubscriber(Action contentRefreshedAction)
        {
            _contentRefreshedAction = contentRefreshedAction;
        }

        public void Trigger(Java.Lang.Object triggerEvent)
        {
            if (triggerEvent is ContentCardsUpdatedEvent)
            {
                _contentRefreshedAction.Invoke();
            }
        }
    }
}
