/*
 * Prism event carrying QrCodeFabEventArgs, with only the default constructor.
 */
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Events
{
    public class QrCodeFabEvent : PubSubEvent<QrCodeFabEventArgs>
    {
    }
}
