/*
 * Prism event publishing the list of favourite saved activity search filters.
 */
using System.Collections.Generic;
using QuaveRa.App.Member.Shared.Models.Activities;
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Events
{
    public class FavoriteFiltersUpdatedEvent : PubSubEvent<IList<SavedActivitySearchFilter>>
    {
        public FavoriteFiltersUpdatedEvent() : base()
        {

        }
    }
}
