/*
 * Prism event publishing the list of recently used saved activity search filters.
 */
using System.Collections.Generic;
using QuaveRa.App.Member.Shared.Models.Activities;
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Events
{
    public class RecentFiltersUpdatedEvent : PubSubEvent<IList<SavedActivitySearchFilter>>
    {
        public RecentFiltersUpdatedEvent() : base()
        {

        }
    }
}
