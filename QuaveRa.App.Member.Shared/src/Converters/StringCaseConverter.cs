using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    /// <summary>
    /// Changes the case of the value's text as the parameter asks.
    /// </summary>
    public class StringCaseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            // "U" gives upper case and "L" lower case; any other parameter leaves the text as it is.
            switch (parameter?.ToString())
            {
                case "U":
                    return value.ToString().ToUpperInvariant();
                case "L":
                    return value.ToString().ToLowerInvariant();
                default:
                    return value.ToString();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
