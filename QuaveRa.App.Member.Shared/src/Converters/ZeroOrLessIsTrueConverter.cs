/*
 * Reports whether a bound number is zero or below, the complement of MoreThanZeroIsTrueConverter
 * for integer input.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class ZeroOrLessIsTrueConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            try
            {
                // For example, "0" and "-3" give true and "4" gives false. Null or non-integer
                // text returns an "Error: " string from the catch.
                return int.Parse( value.ToString() ) <= 0;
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
