/*
 * Puts a single home-screen shortcut on the device that opens the gym entry QR code page. The
 * shortcut is labelled with translated text and uses a brand-specific icon. Removal is delegated
 * to the plugin.
 */
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Providers.Images;
using QuaveRa.App.Member.Shared.Services.Navigation;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.AppShortcuts
{
    public class AppShortcutService : IAppShortcutService
    {
        private readonly ITranslationService _translationService;
        private readonly IBrandImageProvider _brandImageProvider;
        private readonly IDeepLinkSchemeService _deepLinkSchemeService;
        private readonly IAppShortcutsPlugin _appShortcutsPlugin;

        public AppShortcutService(IAppShortcutsPlugin appShortcutsPlugin, ITranslationService translationService, IBrandImageProvider brandImageProvider, IDeepLinkSchemeService deepLinkSchemeService)
        {
            _translationService = translationService;
            _brandImageProvider = brandImageProvider;
            _deepLinkSchemeService = deepLinkSchemeService;
            _appShortcutsPlugin = appShortcutsPlugin;
        }

        public async Task AddShortcutsAsync()
        {
            // Every existing shortcut is removed first, so repeated calls leave one shortcut
            // instead of piling up copies.
            await RemoveShortcutsAsync();

            var text = _translationService.GetTranslation("GymAccessTitle", "AppShortcutServiceText", false, false, false);

            // The link comes from the deep-link scheme service, so tapping the shortcut routes to
            // the named page.
            await _appShortcutsPlugin.Add(text, _brandImageProvider.GetBrandSpecificImageName("icon_shortcut_barcode.png"), _deepLinkSchemeService.MakeAppShortcutLink("GymEntryQrCodePage"));
        }

        public Task RemoveShortcutsAsync()
        {
            return _appShortcutsPlugin.RemoveAllAsync();
        }
    }
}
