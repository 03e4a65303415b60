// Stand-in for the app shortcuts plugin's entry point and service: the launcher's shortcut list is kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Plugin.AppShortcuts
{
    public static class CrossAppShortcuts
    {
        private static readonly Lazy<IAppShortcuts> Implementation = new Lazy<IAppShortcuts>(() => new AppShortcutsImplementation());

        public static bool IsSupported => true;

        public static IAppShortcuts Current => Implementation.Value;
    }

    public interface IAppShortcuts
    {
        void Init();

        Task AddShortcut(Shortcut shortcut);

        Task RemoveShortcut(string shortcutId);

        Task<IEnumerable<Shortcut>> GetShortcuts();
    }

    internal sealed class AppShortcutsImplementation : IAppShortcuts
    {
        private readonly List<Shortcut> _shortcuts = new List<Shortcut>();

        /// <summary>An in-memory list needs no platform set-up.</summary>
        public void Init()
        {
        }

        /// <summary>A shortcut with the same id replaces the one already there.</summary>
        public Task AddShortcut(Shortcut shortcut)
        {
            if (shortcut == null)
            {
                throw new ArgumentNullException(nameof(shortcut));
            }

            lock (_shortcuts)
            {
                _shortcuts.RemoveAll(s => s.ShortcutId == shortcut.ShortcutId);
                _shortcuts.Add(shortcut);
            }

            return Task.CompletedTask;
        }

        public Task RemoveShortcut(string shortcutId)
        {
            lock (_shortcuts)
            {
                _shortcuts.RemoveAll(s => s.ShortcutId == shortcutId);
            }

            return Task.CompletedTask;
        }

        /// <summary>A copy, so callers may remove shortcuts while going through it.</summary>
        public Task<IEnumerable<Shortcut>> GetShortcuts()
        {
            lock (_shortcuts)
            {
                return Task.FromResult<IEnumerable<Shortcut>>(_shortcuts.ToList());
            }
        }
    }
}
