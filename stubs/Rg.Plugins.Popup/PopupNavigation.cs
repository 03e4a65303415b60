// Stands in for Rg.Plugins.Popup's Popup.Init and PopupNavigation.Instance: popups kept on the app's modal stack.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        /// <summary>
        /// On a device this registers the popup renderers with the activity; renderers are not rebuilt here, so
        /// there is nothing to set up and the argument (the platform's activity or context) is not used.
        /// </summary>
        public static void Init(object context = null)
        {
        }
    }

    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new ModalStackPopupNavigation();
    }

    /// <summary>
    /// Shows popups as modal pages of the current main page. The popup stack is read from that modal stack, so a
    /// popup closed by any modal pop (e.g. a navigation service going back) leaves the stack too.
    /// </summary>
    internal sealed class ModalStackPopupNavigation : IPopupNavigation
    {
        public IReadOnlyList<PopupPage> PopupStack =>
            Navigation?.ModalStack.OfType<PopupPage>().ToList() ?? new List<PopupPage>();

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            if (page == null) throw new ArgumentNullException(nameof(page));
            var navigation = Navigation ?? throw new InvalidOperationException("The application has no main page to show a popup over.");
            return navigation.PushModalAsync(page, animate);
        }

        public Task PopAsync(bool animate = true)
        {
            var navigation = Navigation;
            var top = navigation?.ModalStack.LastOrDefault();
            if (!(top is PopupPage))
                throw new InvalidOperationException("No popup is on top of the modal stack.");
            return navigation.PopModalAsync(animate);
        }

        private static INavigation Navigation => Application.Current?.MainPage?.Navigation;
    }
}
