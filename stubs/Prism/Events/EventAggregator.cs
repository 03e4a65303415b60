// Stand-in for Prism's event aggregator (Prism.Events): one event object per event type, with subscriptions and publishing.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Prism.Events
{
    public enum ThreadOption
    {
        /// <summary>The handler runs in Publish, on the publisher's thread.</summary>
        PublisherThread,

        /// <summary>The handler is posted to the main thread (Device.BeginInvokeOnMainThread).</summary>
        UIThread,

        /// <summary>The handler runs on a thread-pool thread.</summary>
        BackgroundThread
    }

    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly ConcurrentDictionary<Type, EventBase> _events = new ConcurrentDictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
            => (TEventType)_events.GetOrAdd(typeof(TEventType), _ => new TEventType());
    }

    /// <summary>Disposing it ends its subscription.</summary>
    public sealed class SubscriptionToken : IDisposable
    {
        private Action<SubscriptionToken> _unsubscribe;

        internal SubscriptionToken(Action<SubscriptionToken> unsubscribe)
        {
            _unsubscribe = unsubscribe;
        }

        public void Dispose()
        {
            _unsubscribe?.Invoke(this);
            _unsubscribe = null;
        }
    }

    public abstract class EventBase
    {
        /// <summary>
        /// A handler is held weakly unless keepSubscriberReferenceAlive is true: once nothing else holds the
        /// handler's object, the subscription ends by itself.
        /// </summary>
        private sealed class Subscription
        {
            private readonly Delegate _strong;
            private readonly WeakReference _target;
            private readonly MethodInfo _method;
            private readonly Type _delegateType;

            public Subscription(Delegate handler, bool keepAlive, ThreadOption threadOption, Func<object, bool> filter)
            {
                if (keepAlive || handler.Target == null)
                {
                    _strong = handler;
                }
                else
                {
                    _target = new WeakReference(handler.Target);
                    _method = handler.Method;
                    _delegateType = handler.GetType();
                }

                ThreadOption = threadOption;
                Filter = filter;
                Token = null;
            }

            public ThreadOption ThreadOption { get; }
            public Func<object, bool> Filter { get; }
            public SubscriptionToken Token { get; set; }

            /// <summary>The handler, or null once its object is gone.</summary>
            public Delegate Handler
            {
                get
                {
                    if (_strong != null)
                    {
                        return _strong;
                    }

                    var target = _target.Target;
                    return target == null ? null : Delegate.CreateDelegate(_delegateType, target, _method);
                }
            }

            public bool Matches(Delegate handler)
            {
                return _strong != null
                    ? _strong.Equals(handler)
                    : ReferenceEquals(_target.Target, handler.Target) && _method == handler.Method;
            }
        }

        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        private protected SubscriptionToken SubscribeCore(Delegate handler, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Func<object, bool> filter)
        {
            if (handler == null)
            {
                throw new ArgumentNullException(nameof(handler));
            }

            var subscription = new Subscription(handler, keepSubscriberReferenceAlive, threadOption, filter);
            subscription.Token = new SubscriptionToken(Unsubscribe);
            lock (_subscriptions)
            {
                _subscriptions.Add(subscription);
            }

            return subscription.Token;
        }

        /// <summary>
        /// Prism's EventBase also has Contains(token), and each PubSubEvent has Contains for a
        /// handler; this stub has neither.
        /// </summary>
        public void Unsubscribe(SubscriptionToken token)
        {
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => s.Token == token);
            }
        }

        private protected void UnsubscribeCore(Delegate handler)
        {
            if (handler == null)
            {
                return;
            }

            lock (_subscriptions)
            {
                var subscription = _subscriptions.FirstOrDefault(s => s.Matches(handler));
                if (subscription != null)
                {
                    _subscriptions.Remove(subscription);
                }
            }
        }

        private protected void PublishCore(object payload, Action<Delegate> invoke)
        {
            var live = new List<(Subscription Subscription, Delegate Handler)>();
            lock (_subscriptions)
            {
                foreach (var subscription in _subscriptions.ToList())
                {
                    var handler = subscription.Handler;
                    if (handler == null)
                    {
                        _subscriptions.Remove(subscription);
                    }
                    else
                    {
                        live.Add((subscription, handler));
                    }
                }
            }

            foreach (var (subscription, handler) in live)
            {
                if (subscription.Filter != null && !subscription.Filter(payload))
                {
                    continue;
                }

                switch (subscription.ThreadOption)
                {
                    case ThreadOption.UIThread:
                        // Nothing checks that a main thread exists. Prism throws
                        // InvalidOperationException at Subscribe for a UIThread subscription when
                        // the aggregator was not constructed on the UI thread, and otherwise posts
                        // the handler to the SynchronizationContext it captured then.
                        Device.BeginInvokeOnMainThread(() => invoke(handler));
                        break;
                    case ThreadOption.BackgroundThread:
                        Task.Run(() => invoke(handler));
                        break;
                    default:
                        invoke(handler);
                        break;
                }
            }
        }
    }

    public class PubSubEvent : EventBase
    {
        public SubscriptionToken Subscribe(Action action) => Subscribe(action, ThreadOption.PublisherThread, false);

        public SubscriptionToken Subscribe(Action action, ThreadOption threadOption) => Subscribe(action, threadOption, false);

        public SubscriptionToken Subscribe(Action action, bool keepSubscriberReferenceAlive) => Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive);

        public SubscriptionToken Subscribe(Action action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
            => SubscribeCore(action, threadOption, keepSubscriberReferenceAlive, null);

        public void Publish() => PublishCore(null, handler => ((Action)handler)());

        public void Unsubscribe(Action subscriber) => UnsubscribeCore(subscriber);
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        public SubscriptionToken Subscribe(Action<TPayload> action) => Subscribe(action, ThreadOption.PublisherThread, false, null);

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption) => Subscribe(action, threadOption, false, null);

        public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive) => Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive, null);

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
            => Subscribe(action, threadOption, keepSubscriberReferenceAlive, null);

        /// <summary>With a filter, the handler only gets the payloads the filter accepts.</summary>
        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
            => SubscribeCore(action, threadOption, keepSubscriberReferenceAlive, filter == null ? null : payload => filter((TPayload)payload));

        public void Publish(TPayload payload) => PublishCore(payload, handler => ((Action<TPayload>)handler)(payload));

        public void Unsubscribe(Action<TPayload> subscriber) => UnsubscribeCore(subscriber);
    }
}
