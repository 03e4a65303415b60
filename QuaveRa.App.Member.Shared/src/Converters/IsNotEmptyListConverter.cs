/*
 * Reports whether a bound sequence has at least one item; null counts as not having any.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class IsNotEmptyListConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            try
            {
                // This is the exact negation of IsEmptyListConverter for enumerable and null
                // input. A non-enumerable value does not give a bool here either; like there, it
                // gives an "Error: " string.
                return value != null && ((value as IEnumerable) ?? throw new InvalidCastException( $"Cannot cast {value} to IEnumerable" ))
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
