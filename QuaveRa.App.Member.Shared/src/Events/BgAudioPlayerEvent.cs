/*
 * Prism event carrying a BgAudioPlayerStatus value to its subscribers.
 */
using Prism.Events;
using QuaveRa.App.Member.Shared.Enums;

namespace QuaveRa.App.Member.Shared.Events
{
    public class BgAudioPlayerEvent : PubSubEvent<BgAudioPlayerStatus>
    {
        public BgAudioPlayerEvent() : base()
        {

        }
    }
}
