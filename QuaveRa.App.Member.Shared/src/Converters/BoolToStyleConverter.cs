/*
 * Picks one of two Style instances assigned to the converter according to a bound bool; any
 * non-bool input gives null, and converting back throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    /// <summary>
    /// Converts the current value (bool) to a provided Style
    /// </summary>
    public class BoolToStyleConverter : IValueConverter
    {
        /// <summary>
        /// Either style may be left unset, in which case that state also returns null.
        /// </summary>
        public Style TrueStyle { get; set; }
        public Style FalseStyle { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool b)
            {
                return b ? TrueStyle : FalseStyle;
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
