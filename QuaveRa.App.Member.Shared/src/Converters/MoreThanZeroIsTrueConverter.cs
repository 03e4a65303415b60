using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    /// <summary>
    /// Reports whether a bound number is greater than zero.
    /// </summary>
    public class MoreThanZeroIsTrueConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            try
            {
                // For example, "5" gives true and "0" or "-2" give false. Null, decimals and other
                // non-integer text end in the catch and return an "Error: " string.
                return int.Parse( value.ToString() ) > 0;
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
