/*
 * Finds the first activity for a named shortcut, such as today, tomorrow or one week ahead, among
 * results grouped by day. The shortcut list is built on the first call that has non-null results
 * and is then kept. Its dates therefore stay fixed to the business day that was current at that
 * moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NodaTime;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Helpers.Activity;
using QuaveRa.App.Member.Shared.Models.Activities;
using QuaveRa.App.Member.Shared.Providers.Dates;

namespace QuaveRa.App.Member.Shared.Services.ActivityShortcut
{
    public class ActivityShortcutService : IActivityShortcutService
    {
        private List<ShortcutBase> _shortcuts;
        private readonly IDateProvider _dateProvider;

        public ActivityShortcutService(IDateProvider dateProvider)
        {
            _dateProvider = dateProvider;
        }

        public SingleActivitySearchResult GetFirstActivityInDay(string shortcutName, IEnumerable<GroupedActivitiesByDay> searchResults)
        {
            if (searchResults == null) return null;

            if (_shortcuts == null)
            {
                _shortcuts = GetShortcuts();
            }

            // Names must match exactly, including case; an unknown name gives null.
            var shortcut = _shortcuts.FirstOrDefault(s => s.Name.Equals(shortcutName, StringComparison.InvariantCulture));
            return shortcut?.GetFirstActivity(searchResults);
        }

        private List<ShortcutBase> GetShortcuts()
        {
            var now = _dateProvider.GetCurrentBusinessDay().ToLocalDate();
            return new List<ShortcutBase>
            {
                new MatchByDateShortcut(now) {Name = "TODAY"},
                new MatchByDateShortcut(now.PlusDays(1)) {Name = "TOMORROW"},
                new MatchByDateShortcut(now.PlusDays(7)) {Name = "IN1WEEK"},
                new JustAddedShortcut {Name = "IN2WEEKS"},
            };
        }
    }
}
