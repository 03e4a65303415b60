using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    /// <summary>
    /// True when the value is null or its text is empty.
    /// </summary>
    public class IsEmptyStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.IsNullOrEmpty(value?.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
