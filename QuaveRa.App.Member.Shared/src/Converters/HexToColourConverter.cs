/*
 * Turns a hex colour string from a binding into a Xamarin.Forms Color, for one-way bindings only.
 * Null, empty, unparseable or throwing input all end in the same fixed fallback colour, so a bound
 * view gets that colour rather than Color.Default from this converter.
 */
using System;
using System.Globalization;
using QuaveRa.App.Member.Shared.Extensions;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class HexToColourConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture)
        {
            var colourDefault = Color.Default;
            bool isEmptyOrInvalidHex = false;

            // A non-string value also lands here, because `as string` gives null for it.
            if (value == null || string.IsNullOrEmpty(value as string))
            {
                isEmptyOrInvalidHex = true;
            }
            else
            {
                try
                {
                    colourDefault = Color.FromHex((string) value);

                    // Color.Default carries a red channel of -1, so a red of -1 marks the input as
                    // not parsed. Comparing invariant one-decimal text avoids a direct
                    // floating-point equality check.
                    if (colourDefault.R.ToString("F1", CultureInfo.InvariantCulture) == (-1D).ToString("F1", CultureInfo.InvariantCulture))
                    {
                        isEmptyOrInvalidHex = true;
                    }
                }
                catch(Exception ex)
                {
                    isEmptyOrInvalidHex = true;
                }
            }

            return isEmptyOrInvalidHex ? Color.FromHex("00999D") : colourDefault;
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotSupportedException();
        }
    }
}
