/*
 * Alert dialog fragment that builds its dialog from an AlertConfig with AlertBuilder.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.Fragment.App;
using QuaveRa.App.Member.Shared.Services.Dialog;

namespace QuaveRa.App.Common.Droid.Platform.Dialog.Fragments
{
    public class AlertAppCompatDialogFragment : AbstractAppCompatDialogFragment<AlertConfig>
    {
        protected override void OnKeyPress(object sender, DialogKeyEventArgs args)
        {
            base.OnKeyPress(sender, args);
            
            if (args.KeyCode != Keycode.Back)
            {
                return;
            }
            
            // Back is consumed and treated as acknowledging the alert: OnAction runs before the
            // dialog is dismissed. Other keys only pass through the base handler.
            args.Handled = true;
            Config?.OnAction?.Invoke();
            Dismiss();
        }

        protected override global::Android.App.Dialog CreateDialog(AlertConfig config)
        {
            return new AlertBuilder().Build(AppCompatActivity, config);
        }
    }
}
