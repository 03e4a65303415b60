/*
 * Declares getting and setting the Android soft-input adjust mode on a Xamarin.Forms application,
 * so a caller can save a mode and restore it later.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace QuaveRa.App.Member.Shared.Helpers.Keyboard
{
    public interface IAndroidKeyboardHelper
    {
        WindowSoftInputModeAdjust GetWindowSoftInputModeAdjust(Xamarin.Forms.Application app);

        void SetWindowSoftInputModeAdjust(Xamarin.Forms.Application app, WindowSoftInputModeAdjust mode);
    }
}
