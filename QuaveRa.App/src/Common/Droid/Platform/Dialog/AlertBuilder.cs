/*
 * Builds a single-button AndroidX alert from an AlertConfig. Back presses and outside taps can't
 * dismiss it, so it closes only through its button, which runs the config's OnAction if one is
 * set.
 */
using Android.Content;
using QuaveRa.App.Common.Droid.Platform.Interfaces;
using QuaveRa.App.Member.Shared.Services.Dialog;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace QuaveRa.App.Common.Droid.Platform.Dialog
{
    public class AlertBuilder : IAlertDialogBuilder<AlertConfig>
    {
        public Android.App.Dialog Build(AndroidX.AppCompat.App.AppCompatActivity activity, AlertConfig config)
        {
           return new AlertDialog.Builder(activity, config.AndroidStyleId ?? 0)
                .SetCancelable(false)
                .SetMessage(config.Message)
                .SetTitle(config.Title)
                .SetPositiveButton(config.OkText, delegate { 
                    config.OnAction?.Invoke(); 
                })
                .Create();
        }
    }
}
