/*
 * Supplies the rows of an action sheet list, backed by the config's Options so that row positions
 * match option indices. Each row reuses the platform's built-in text item, gets its text from the
 * matching option, and can have drawable padding set on it.
 */
using System.Linq;
using Android.Content;
using Android.Widget;
using QuaveRa.App.Member.Shared.Services.Dialog;
using Debug = System.Diagnostics.Debug;

namespace QuaveRa.App.Common.Droid.Platform.Dialog
{
    public class ActionSheetListAdapter : ArrayAdapter<ActionSheetOption>
    {
        private readonly ActionSheetConfig _config;

        /// <summary>
        /// When icon styles are available, this determines whether a margin should be added off the left of the image
        /// </summary>
        public bool AddMarginForImage { get; set; } = true;

        /// <summary>
        /// The base adapter receives config.Options as its items, so the row count and row
        /// positions follow that list.
        /// </summary>
        public ActionSheetListAdapter(Context context, int resource, int textViewResourceId, ActionSheetConfig config) : base(context, resource, textViewResourceId, config.Options)
        {
            _config = config;
        }

        public override Android.Views.View GetView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
        {
            var view = base.GetView(position, convertView, parent);

            var textView = view.FindViewById<TextView>(Android.Resource.Id.Text1);

            // The text is taken from the option at the same position and overwrites whatever text
            // the base adapter placed in the row.
            var option = _config.Options.ElementAt(position);

            textView.Text = option.Text;

            if (AddMarginForImage)
            {
                // Converts 10 dp to pixels rounded to the nearest pixel: at density 2.0,
                // 10*2.0+0.5 = 20.5 becomes 20 px, and at 1.5, 15.5 becomes 15 px.
                var padding = (int)(10 * parent.Context.Resources.DisplayMetrics.Density + 0.5f);
                textView.CompoundDrawablePadding = padding;
            }

            return view;
        }
    }
}
