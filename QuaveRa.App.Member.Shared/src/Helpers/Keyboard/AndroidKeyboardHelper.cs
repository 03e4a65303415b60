/*
 * Reads and sets the Android soft-keyboard window adjust mode of a Xamarin.Forms application. It
 * does this through the Android platform-specific configuration, so the static platform calls sit
 * behind an instance interface.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace QuaveRa.App.Member.Shared.Helpers.Keyboard
{
    public class AndroidKeyboardHelper : IAndroidKeyboardHelper
    {
        public WindowSoftInputModeAdjust GetWindowSoftInputModeAdjust(Xamarin.Forms.Application app)
        {
            return Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application.GetWindowSoftInputModeAdjust(app.On<Android>());
        }

        public void SetWindowSoftInputModeAdjust(Xamarin.Forms.Application app, WindowSoftInputModeAdjust mode)
        {
             // The mode is applied to the Application's Android configuration, so it affects every
             // page of the app, not just the current one.
             Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application.UseWindowSoftInputModeAdjust(app.On<Android>(), mode);
        }
    }
}
