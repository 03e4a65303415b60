/*
 * Pairs an activity filter with a Guid. Both are created fresh for each instance, so a new one can
 * be used at once.
 */
using System;

namespace QuaveRa.App.Member.Shared.Models.Activities
{
    public class SavedActivitySearchFilter
    {
        public Guid Id { get; set; }
        public ActivitySearchFilter Filter { get; set; }

        public SavedActivitySearchFilter()
        {
            Id = Guid.NewGuid();
            Filter = new ActivitySearchFilter();
        }
    }
}
