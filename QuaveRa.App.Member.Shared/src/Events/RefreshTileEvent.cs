/*
 * Prism event with no payload, asking subscribers to refresh a tile.
 */
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Events
{
    public class RefreshTileEvent : PubSubEvent
    {
        public RefreshTileEvent() : base()
        {

        }
    }
}
