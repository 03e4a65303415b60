/*
 * Wraps the cross-platform app shortcuts plugin behind IAppShortcutsPlugin. Every call first
 * checks whether the platform supports shortcuts. When it does not, adding and removing do nothing
 * and reading returns an empty list, so callers need no check of their own.
 */
using Plugin.AppShortcuts;
using Plugin.AppShortcuts.Icons;
using Prism.AppModel;
using Prism.Services;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.AppShortcuts
{
    public sealed class AppShortcutsPlugin : IAppShortcutsPlugin
    {
        private readonly IDeviceService _deviceService;

        public bool IsSupported => CrossAppShortcuts.IsSupported;

        public AppShortcutsPlugin(IDeviceService deviceService)
        {
            _deviceService = deviceService;
        }

        public async Task Add(string label, string image, string path)

        {
            if (IsSupported)
            {
                await CrossAppShortcuts.Current.AddShortcut(
                    new Shortcut
                    {
                        Uri = path,
                        Label = label,
                        Icon = new CustomIcon(image),
                        Description = _deviceService.RuntimePlatform == RuntimePlatform.Android ? label : ""
                    });
            }
        }

        public async Task RemoveAllAsync()
        {
            if (IsSupported)
            {
                // Get returns a separate list, so removing shortcuts one by one inside the loop
                // does not change what is being enumerated.
                var shortcuts = await Get();

                foreach (var shortcut in shortcuts)
                {
                    // Removals are awaited in turn, one after another.
                    await Remove(shortcut.ShortcutId);
                }
            }
        }

        public Task Remove(string id)
        {
            return IsSupported ? CrossAppShortcuts.Current.RemoveShortcut(id) : Task.CompletedTask;
        }

        public async Task<IList<Shortcut>> Get()
        {
            if (!IsSupported)
            {
                return new List<Shortcut>();
            } 

            var results = await CrossAppShortcuts.Current.GetShortcuts();
            return results.ToList();
        }
    }
}
