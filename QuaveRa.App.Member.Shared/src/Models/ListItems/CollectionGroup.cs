/*
 * A list of objects that also carries a title, stored in Description, and is filled once from the
 * given items at construction.
 */
using System.Collections.Generic;

namespace QuaveRa.App.Member.Shared.Models.ListItems
{
    public sealed class CollectionGroup : List<object>
    {
        public CollectionGroup(string title, IEnumerable<object> items)
        {
            Description = title;
            AddRange(items);
        }

        public string Description { get; set; }
    }
}
