/*
 * Action sheet dialog fragment that builds its dialog from an ActionSheetConfig with
 * ActionSheetBuilder and wires cancellation to the config's Cancel action. SetDialogDefaults makes
 * the sheet cancelable only when a Cancel option exists. The cancel event, OnCancel, Dismiss and
 * the Back key all lead to that action.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using QuaveRa.App.Member.Shared.Services.Dialog;

namespace QuaveRa.App.Common.Droid.Platform.Dialog.Fragments
{
    public class ActionSheetAppCompatDialogFragment : AbstractAppCompatDialogFragment<ActionSheetConfig>
    {
        protected override void SetDialogDefaults(global::Android.App.Dialog dialog)
        {
            dialog.Window.SetSoftInputMode(SoftInput.StateVisible);
            dialog.KeyPress += OnKeyPress;
            dialog.CancelEvent += (sender, args) =>
            {
                Config?.Cancel?.Action?.Invoke();
            };
            // Without a Cancel option, tapping outside or the platform's back handling cannot
            // cancel the sheet. Back still reaches OnKeyPress, which dismisses it.
            bool config = Config.Cancel != null;
            dialog.SetCancelable(config);
            dialog.SetCanceledOnTouchOutside(config);
        }

        public override void OnCancel(IDialogInterface dialog)
        {
            base.OnCancel(dialog);
            
            Config?.Cancel?.Action?.Invoke();
        }

        public override void Dismiss()
        {
            base.Dismiss();
            
            Config?.Cancel?.Action?.Invoke();
        }

        protected override void OnKeyPress(object sender, DialogKeyEventArgs args)
        {
            base.OnKeyPress(sender, args);

            if (args.KeyCode != Keycode.Back)
            {
                return;
            }

            args.Handled = true;
            Dismiss();
        }

        protected override global::Android.App.Dialog CreateDialog(ActionSheetConfig config)
        {
            return new ActionSheetBuilder().Build(AppCompatActivity, config);
        }
    }
}
