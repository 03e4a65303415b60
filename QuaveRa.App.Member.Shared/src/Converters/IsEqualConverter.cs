using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    /// <summary>
    /// True when the value equals the parameter.
    /// </summary>
    public class IsEqualConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return AreEqual(value, parameter);
        }

        /// <summary>
        /// Equal objects match, and so do values whose text matches, so an enum value equals its
        /// name written as a XAML string.
        /// </summary>
        internal static bool AreEqual(object value, object parameter)
        {
            if (Equals(value, parameter))
            {
                return true;
            }

            return value != null && parameter != null && value.ToString() == parameter.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
