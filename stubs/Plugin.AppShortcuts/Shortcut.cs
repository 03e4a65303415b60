// Stand-in for the app shortcuts plugin's shortcut and its custom icon.
using System;
using Plugin.AppShortcuts.Icons;

namespace Plugin.AppShortcuts
{
    public class Shortcut
    {
        /// <summary>Each new shortcut gets an id of its own.</summary>
        public string ShortcutId { get; set; } = Guid.NewGuid().ToString();

        /// <summary>The link the launcher opens.</summary>
        public string Uri { get; set; }

        public string Label { get; set; }

        public string Description { get; set; }

        public CustomIcon Icon { get; set; }
    }
}

namespace Plugin.AppShortcuts.Icons
{
    /// <summary>An icon named by the app's image resource.</summary>
    public class CustomIcon
    {
        public CustomIcon(string iconName)
        {
            IconName = iconName;
        }

        public string IconName { get; }
    }
}
