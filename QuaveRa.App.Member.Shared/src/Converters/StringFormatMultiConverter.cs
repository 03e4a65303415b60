/*
 * Formats several bound values by using the first value as the format string and the rest as its
 * arguments.
 */
using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class StringFormatMultiConverter: IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null && values.Length > 1 && values[0] is string format)
            {
                // For example, ["{0} of {1}", 3, 10] gives "3 of 10". The format must not
                // reference more arguments than follow it, or string.Format throws.
                return string.Format(format, values.Skip(1).ToArray());
            }

            // With one value, or a first value that is not a string, the first value passes
            // through unchanged. Null or empty input gives null.
            return values?.FirstOrDefault();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
