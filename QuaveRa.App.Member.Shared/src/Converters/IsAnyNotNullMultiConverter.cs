using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    /// <summary>
    /// True when at least one of the bound values is not null.
    /// </summary>
    public class IsAnyNotNullMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A binding that has not resolved yet counts as null.
            return values != null && values.Any(v => v != null && v != BindableProperty.UnsetValue);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
