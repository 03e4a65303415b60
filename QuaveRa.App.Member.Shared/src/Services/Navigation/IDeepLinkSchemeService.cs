/*
 * Handles incoming deep-link URIs and returns a bool, and builds and recognises app shortcut links
 * from paths.
 */
using System;

namespace QuaveRa.App.Member.Shared.Services.Navigation
{
    public interface IDeepLinkSchemeService
    {
        bool Handle(Uri uri);

        string MakeAppShortcutLink(string path);

        bool IsAppShortcutLink(string path);
    }
}
