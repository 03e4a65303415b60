/*
 * Prism event that publishes the list of saved activity search filters that are currently active.
 */
using System.Collections.Generic;
using QuaveRa.App.Member.Shared.Models.Activities;
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Events
{
    public class ActiveFiltersUpdatedEvent : PubSubEvent<IList<SavedActivitySearchFilter>>
    {
        public ActiveFiltersUpdatedEvent() : base()
        {

        }
    }
}
