/*
 * Asynchronous add and remove calls for app shortcuts, taking no arguments.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.AppShortcuts
{
    public interface IAppShortcutService
    {
        Task AddShortcutsAsync();
        Task RemoveShortcutsAsync();
    }
}
