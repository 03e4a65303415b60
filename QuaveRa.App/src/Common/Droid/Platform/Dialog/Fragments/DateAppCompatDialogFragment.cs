/*
 * Date prompt dialog fragment that builds its dialog with DatePromptBuilder. It turns off the
 * platform's own back and outside-touch cancelling and handles Back itself.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using AndroidX.Fragment.App;
using QuaveRa.App.Member.Shared.Services.Dialog;

namespace QuaveRa.App.Common.Droid.Platform.Dialog.Fragments
{
    public class DateAppCompatDialogFragment : AbstractAppCompatDialogFragment<DatePromptConfig>
    {
        protected override void OnKeyPress(object sender, DialogKeyEventArgs args)
        {
            base.OnKeyPress(sender, args);
            
            if (args.KeyCode != Keycode.Back)
            {
                return;
            }

            // Back is always consumed, so a prompt that is not cancellable simply stays open. A
            // cancellable one reports a false result with DateTime.MinValue and is dismissed.
            args.Handled = true;
            
            if(!Config.IsCancellable)
            {
                return;
            }
            
            Config?.OnAction?.Invoke(new DatePromptResult(false, DateTime.MinValue));
            Dismiss();
        }

        protected override void SetDialogDefaults(global::Android.App.Dialog dialog)
        {
            dialog.SetCancelable(false);
            dialog.SetCanceledOnTouchOutside(false);
            dialog.KeyPress += OnKeyPress;
        }

        protected override global::Android.App.Dialog CreateDialog(DatePromptConfig config)
            => DatePromptBuilder.Build(AppCompatActivity, config);
    }
}
