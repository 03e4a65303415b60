/*
 * Builds a non-cancellable date picker dialog from a DatePromptConfig. It opens on the selected
 * date or on today, applies an optional title and optional minimum and maximum bounds, and wires
 * OK and an optional Cancel button to the config's OnAction. The date-set callback passed to the
 * constructor does nothing, so results arrive only through the button handlers, which read the
 * picker's current date. A DateTime extension converts dates to milliseconds since the Unix epoch
 * for the picker's bounds.
 */
using System;
using Android.App;
using Android.Text;
using QuaveRa.App.Member.Shared.Services.Dialog;

namespace QuaveRa.App.Common.Droid.Platform.Dialog
{
    public static class DatePromptBuilder
    {
        public static DatePickerDialog Build(Activity activity, DatePromptConfig config)
        {
            var displayMonth =
                config.SelectedDate != null ? config.SelectedDate.Value : DateTime.Now;

            var dialog = new DatePickerDialog(activity, config.AndroidStyleId ?? 0,
                (sender, args) => { }, displayMonth.Year, displayMonth.Month - 1, displayMonth.Day);

            dialog.SetCancelable(false);

            if (!string.IsNullOrWhiteSpace(config.Title))
            {
                dialog.SetTitle(config.Title);
            }

            if (config.MinimumDate != null)
            {
                // DatePicker bounds are milliseconds since the Unix epoch, which ToUnixTimestamp
                // supplies.
                dialog.DatePicker.MinDate = config.MinimumDate.Value.ToUnixTimestamp();
            }

            if (config.MaximumDate != null)
            {
                dialog.DatePicker.MaxDate = config.MaximumDate.Value.ToUnixTimestamp();
            }

            if (config.IsCancellable)
            {
                dialog.SetButton((int) DialogButtonType.Negative, new SpannableString(config.CancelText),
                    (sender, args) =>
                    {
                        // On Cancel the current picker date is still passed, with false as the
                        // first argument where OK passes true.
                        config.OnAction?.Invoke(new DatePromptResult(false, dialog.DatePicker.DateTime.Date));
                    });
            }

            dialog.SetButton((int) DialogButtonType.Positive, new SpannableString(config.OkText), (sender, args) =>
            {
                config.OnAction?.Invoke(new DatePromptResult(true, dialog.DatePicker.DateTime.Date));
            });

            return dialog;
        }

        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static long ToUnixTimestamp(this DateTime dateTime)
        {
            // ToUniversalTime treats Unspecified values as local time; for example, 1970-01-02
            // 00:00 UTC gives 86,400,000.
            return System.Convert.ToInt64((dateTime.ToUniversalTime() - Epoch).TotalMilliseconds);
        }
    }
}
