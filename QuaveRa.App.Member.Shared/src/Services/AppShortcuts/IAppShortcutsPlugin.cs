/*
 * Wraps Plugin.AppShortcuts: exposes IsSupported, adds by label, image and path, removes by id or
 * all, and lists Shortcut entries.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Plugin.AppShortcuts;

namespace QuaveRa.App.Member.Shared.Services.AppShortcuts
{
    public interface IAppShortcutsPlugin
    {
        bool IsSupported { get; }

        Task Add(string label, string image, string path);
        Task Remove(string id);
        Task<IList<Shortcut>> Get();
        Task RemoveAllAsync();
    }
}
