/*
 * Turns an ActionSheetConfig into an Android dialog that lists the config's options. One overload
 * serves a plain Activity with the framework AlertDialog, and the other serves an
 * AppCompatActivity with the AndroidX AlertDialog. Both overloads choose between an icon-capable
 * adapter list and a plain text list, and map each tapped row back to the option at the same
 * index. Both also attach the destructive entry as the negative button and the cancel entry as the
 * neutral button.
 */
using System.Linq;
using Android.App;
using Android.Content;
using QuaveRa.App.Common.Droid.Platform.Interfaces;
using QuaveRa.App.Member.Shared.Services.Dialog;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using AppCompatActivity = AndroidX.AppCompat.App.AppCompatActivity;

namespace QuaveRa.App.Common.Droid.Platform.Dialog
{
    public class ActionSheetBuilder : IAlertDialogBuilder<ActionSheetConfig>
    {
        public Android.App.Dialog Build(Activity activity, ActionSheetConfig config)
        {
            // A null AndroidStyleId becomes 0, so the builder falls back to the activity's default
            // dialog theme.
            var builder = new Android.App.AlertDialog.Builder(activity, config.AndroidStyleId ?? 0)
                .SetTitle(config.Title);

            // The adapter path is taken when the config itself or any single option carries an
            // icon; otherwise a plain string list is enough.
            if (config.ItemIcon != null || config.Options.Any(x => x.ItemIcon != null))
            {
                var adapter = new ActionSheetListAdapter(activity, Android.Resource.Layout.SelectDialogItem,
                    Android.Resource.Id.Text1, config);
                // a.Which is the tapped row position, and the adapter is backed by config.Options,
                // so the same index selects the option whose Action runs.
                builder.SetAdapter(adapter, (s, a) => { config.Options[a.Which].Action?.Invoke(); });
            }
            else
            {
                // Texts are copied in Options order, so args.Which maps straight back to the
                // option; for example, tapping the third row runs Options[2].Action.
                var values = config.Options.Select(x => x.Text).ToArray();
                builder.SetItems(values, (s, args) => { config.Options[args.Which].Action?.Invoke(); });
            }

            if (config.Destructive != null)
            {
                builder.SetNegativeButton(config.Destructive.Text, (s, a) => { config.Destructive.Action?.Invoke(); });
            }

            if (config.Cancel != null)
            {
                builder.SetNeutralButton(config.Cancel.Text, (s, a) => { config.Cancel.Action?.Invoke(); });
            }

            return builder.Create();
        }

        public Android.App.Dialog Build(AppCompatActivity activity, ActionSheetConfig config)
        {
            var builder = new AlertDialog.Builder(activity, config.AndroidStyleId ?? 0).SetTitle(config.Title);

            if (config.ItemIcon != null || config.Options.Any(x => x.ItemIcon != null))
            {
                var adapter = new ActionSheetListAdapter(activity, Android.Resource.Layout.SelectDialogItem,
                    Android.Resource.Id.Text1, config);
                builder.SetAdapter(adapter, (s, a) => { config.Options[a.Which].Action?.Invoke(); });
            }
            else
            {
                var values = config.Options.Select(x => x.Text).ToArray();
                builder.SetItems(values, (s, args) => { config.Options[args.Which].Action?.Invoke(); });
            }

            if (config.Destructive != null)
            {
                builder.SetNegativeButton(config.Destructive.Text, (s, a) => { config.Destructive.Action?.Invoke(); });
            }

            // Unlike the framework overload, a cancel entry whose IsVisible is false gets no
            // button at all.
            if (config.Cancel != null && config.Cancel.IsVisible)
            {
                builder.SetNeutralButton(config.Cancel.Text, (s, a) => { config.Cancel.Action?.Invoke(); });
            }

            return builder.Create();
        }
    }
}
