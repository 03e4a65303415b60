/*
 * Text prompt dialog fragment that builds its dialog with PromptBuilder. Back maps to a cancel
 * result and Enter to an OK result carrying the entered text.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using QuaveRa.App.Member.Shared.Services.Dialog;

namespace QuaveRa.App.Common.Droid.Platform.Dialog.Fragments
{
    public class PromptAppCompatDialogFragment : AbstractAppCompatDialogFragment<PromptConfig>
    {
        protected override void OnKeyPress(object sender, DialogKeyEventArgs args)
        {
            base.OnKeyPress(sender, args);
            
            // Reset so that keys other than Back and Enter, such as typed characters, are left to
            // the dialog's normal handling.
            args.Handled = false;
            
            switch (args.KeyCode)
            {
                case Keycode.Back:
                    args.Handled = true;
                    // A prompt that is not cancellable swallows Back and stays open.
                    if (!Config.IsCancellable)
                    {
                        return;
                    }
                    SetAction(false);
                    break;
                case Keycode.Enter:
                    args.Handled = true;
                    SetAction(true);
                    break;
            }
        }

        protected override global::Android.App.Dialog CreateDialog(PromptConfig config)
        {
            return new PromptBuilder().Build(AppCompatActivity, config);
        }

        protected virtual void SetAction(bool ok)
        {
            try
            {
                // The text field is looked up by the id int.MaxValue on the dialog, then as the
                // dialog's focused view, then by the same id on the activity.
                var edit = Dialog.FindViewById<TextView>(int.MaxValue);
                if (edit == null)
                {
                    edit = Dialog.CurrentFocus as TextView;
                    if (edit == null)
                    {
                        edit = Activity.FindViewById<TextView>(int.MaxValue);
                    }
                }

                // The text is trimmed, so "  abc " is reported as "abc". Any exception from the
                // lookup, the callback or Dismiss is swallowed.
                Config?.OnAction.Invoke(new PromptResult(ok, edit.Text.Trim()));

                Dismiss();
            }
            catch { }
        }
    }
}
