/*
 * Prism event whose payload holds a single flag, IsConnected, giving the new network connectivity
 * state.
 */
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Events
{
    public class NetworkConnectivityChangedEvent : PubSubEvent<NetworkConnectivityChangedEventArgs>
    {
        public NetworkConnectivityChangedEvent() : base()
        {

        }
    }

    public class NetworkConnectivityChangedEventArgs
    {
        public bool IsConnected { get; set; }
    }
}
