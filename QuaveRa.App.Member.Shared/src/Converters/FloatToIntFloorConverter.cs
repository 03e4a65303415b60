/*
 * Drops the fractional part of a number, accepting a float or anything whose string form parses as
 * a float; anything else gives null.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class FloatToIntFloorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is float floatValue)
            {
                // Math.Truncate rounds toward zero and returns a double, so 3.9 gives 3 and -3.9
                // gives -3.
                return Math.Truncate(floatValue);
            }

            if (float.TryParse(value?.ToString(), out var val))
            {
                return Math.Truncate(val);
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
