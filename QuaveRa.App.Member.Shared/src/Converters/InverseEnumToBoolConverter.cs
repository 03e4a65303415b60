/*
 * Returns true when an enum value's name differs from the string parameter.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class InverseEnumToBoolConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            if(value is Enum enumVal && parameter is string stateString)
            {
                // The comparison is ordinal and case-sensitive on the enum name. For example, a
                // value named Loading with the parameter "Loading" gives false, and with "loading"
                // gives true. A non-enum value or a non-string parameter gives false.
                return enumVal.ToString() != stateString;
            }

            return false;
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotSupportedException();
        }
    }
}
