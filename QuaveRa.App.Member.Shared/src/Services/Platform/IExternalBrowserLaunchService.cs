/*
 * Opens a Uri in an external browser as an awaitable Task.
 */
using System;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.Platform
{
    public interface IExternalBrowserLaunchService
    {
        Task OpenUriAsync(Uri uri);
    }
}
