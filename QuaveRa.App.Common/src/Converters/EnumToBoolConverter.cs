/*
 * Maps an enum value to true when its text equals the binding parameter's text; null, non-enum or
 * unmatched input gives false.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Converters
{
    public class EnumToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null || !(value is Enum))
            {
                return false;
            }

            // The names are compared as text and case matters: parameter "Red" matches enum member
            // Red, but "red" or "0" do not.
            var enumValue = value.ToString();
            var paramValue = parameter.ToString();
            return enumValue == paramValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
