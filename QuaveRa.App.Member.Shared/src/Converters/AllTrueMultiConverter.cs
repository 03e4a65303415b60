/*
 * Multi-binding converter that yields true only when every bound value is a boxed bool equal to
 * true; converting back is not supported.
 */
using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class AllTrueMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // An empty or missing value set gives false, not the true that All would return for no
            // elements.
            if (values == null || !values.Any())
            {
                return false;
            }

            return values.All(v => v is bool b && b);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
