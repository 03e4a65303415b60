/*
 * Builds a two-button confirmation dialog from a ConfirmConfig, with matching overloads for a
 * framework Activity and for an AndroidX AppCompatActivity. Back presses and outside taps are
 * disabled, so the dialog closes only through its buttons. OK reports true and Cancel reports
 * false to the config's OnAction.
 */
using Android.App;
using Android.Content;
using QuaveRa.App.Common.Droid.Platform.Interfaces;
using QuaveRa.App.Member.Shared.Services.Dialog;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using AppCompatActivity = AndroidX.AppCompat.App.AppCompatActivity;

namespace QuaveRa.App.Common.Droid.Platform.Dialog
{
    public class ConfirmBuilder : IAlertDialogBuilder<ConfirmConfig>
    {
        public Android.App.Dialog Build(Activity activity, ConfirmConfig config)
        {
            return new Android.App.AlertDialog.Builder(activity, config.AndroidStyleId ?? 0)
                .SetCancelable(false)
                .SetMessage(config.Message)
                .SetTitle(config.Title)
                .SetPositiveButton(config.OkText, (s, a) => { config.OnAction(true); })
                .SetNegativeButton(config.CancelText, (s, a) => { config.OnAction(false); })
                .Create();
        }
        
        public Android.App.Dialog Build(AppCompatActivity activity, ConfirmConfig config)
        {
            return new AlertDialog.Builder(activity, config.AndroidStyleId ?? 0)
                .SetCancelable(false)
                .SetMessage(config.Message)
                .SetTitle(config.Title)
                .SetPositiveButton(config.OkText, (s, a) => { config.OnAction(true); })
                .SetNegativeButton(config.CancelText, (s, a) => { config.OnAction(false); })
                .Create();
        }
    }
}
