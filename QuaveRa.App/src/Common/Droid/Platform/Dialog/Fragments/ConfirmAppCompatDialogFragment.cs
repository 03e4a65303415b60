/*
 * Confirm dialog fragment that builds its dialog from a ConfirmConfig with ConfirmBuilder, answers
 * Back with a negative result, and can colour the OK button red. The colouring waits for the
 * dialog's show event, which is hooked in OnCreateDialog and unhooked in OnDetach, because
 * AlertDialog buttons are only available once the dialog is shown.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using QuaveRa.App.Member.Shared.Services.Dialog;

namespace QuaveRa.App.Common.Droid.Platform.Dialog.Fragments
{
    public class ConfirmAppCompatDialogFragment : AbstractAppCompatDialogFragment<ConfirmConfig>
    {
        protected override void OnKeyPress(object sender, DialogKeyEventArgs args)
        {
            base.OnKeyPress(sender, args);
            
            if (args.KeyCode != Keycode.Back)
            {
                return;
            }
            
            args.Handled = true;
            // Back counts as declining: OnAction receives false before the dialog is dismissed.
            Config?.OnAction?.Invoke(false);
            Dismiss();
        }

        public override global::Android.App.Dialog OnCreateDialog(Bundle bundle)
        {
            var dialog = base.OnCreateDialog(bundle);
            
            if (dialog == null)
            {
                return null;
            }

            dialog.ShowEvent += Dialog_ShowEvent;

            return dialog;
        }

        private void Dialog_ShowEvent(object sender, System.EventArgs e)
        {
            // Only an AppCompat AlertDialog offers the button accessor used below, so any other
            // dialog type is skipped.
            var dialog = Dialog as AndroidX.AppCompat.App.AlertDialog;

            if (dialog == null || Config == null)
            {
                return;
            }

            // Confirms that are not destructive keep the theme's button colour.
            if (!Config.OkTextIsDestructive)
            {
                return;
            }
            
            // BUTTON_POSITIVE = -1
            // https://developer.android.com/reference/android/content/DialogInterface#BUTTON_POSITIVE
            // the positive button is the OK button
            ((TextView)dialog.GetButton(-1)).SetTextColor(Color.Red);
        }

        protected override global::Android.App.Dialog CreateDialog(ConfirmConfig config)
        {
            return new ConfirmBuilder().Build(AppCompatActivity, config);
        }

        public override void OnDetach()
        {
            if (Dialog != null)
            {
                Dialog.ShowEvent -= Dialog_ShowEvent;
            }

            base.OnDetach();
        }
    }
}
