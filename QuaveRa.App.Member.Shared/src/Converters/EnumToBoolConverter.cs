/*
 * Reports whether a bound enum value matches the converter parameter by comparing their string
 * forms.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class EnumToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && parameter != null && value is Enum)
            {
                // Comparing ToString results lets a string parameter holding the member name match
                // the enum; null or non-enum values give false.
                var sourceValue = value.ToString();
                var targetValue = parameter.ToString();

                return sourceValue == targetValue;
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
