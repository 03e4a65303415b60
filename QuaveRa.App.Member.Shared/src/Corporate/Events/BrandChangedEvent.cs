/*
 * Prism event carrying the newly active Group, published by GroupBrandManager after a brand
 * switch.
 */
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Corporate.Events
{
    public class BrandChangedEvent : PubSubEvent<Group>
    {
    }
}
