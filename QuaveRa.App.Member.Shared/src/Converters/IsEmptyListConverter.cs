/*
 * Reports whether a bound sequence has no items; null counts as empty.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class IsEmptyListConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            try
            {
                // Any IEnumerable is accepted, including a string, where "" is empty. A value that
                // is not enumerable throws the InvalidCastException, and the catch turns it into
                // an "Error: " string.
                return value == null || !((value as IEnumerable) ?? throw new InvalidCastException( $"Cannot cast {value} to IEnumerable" ))
                    .Cast<object>().Any();
            }
            catch(Exception ex)
            {
                return $"Error: {ex}";
            }
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotSupportedException();
        }
    }
}
