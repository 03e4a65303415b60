/*
 * Picks one SingleActivitySearchResult from day-grouped search results, given a shortcut name.
 */
using System.Collections.Generic;

using QuaveRa.App.Member.Shared.Models.Activities;

namespace QuaveRa.App.Member.Shared.Services.ActivityShortcut
{
    public interface IActivityShortcutService
    {
        SingleActivitySearchResult GetFirstActivityInDay(string shortcutName, IEnumerable<GroupedActivitiesByDay> searchResults);
    }
}
