/*
 * Maps a bound bool to one of two opacity values set on the converter, for one-way bindings only.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class BoolToOpacityConverter : IValueConverter
    {
        /// <summary>
        /// Both default to 0 unless assigned.
        /// </summary>
        public double TrueOpacity { get; set; }
        public double FalseOpacity { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool b)
            {
                return b ? TrueOpacity : FalseOpacity;
            }

            // Non-bool input, including null, returns null instead of either opacity.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
