/*
 * Inverts a boolean in both directions, so it can serve two-way bindings.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class InverseBoolConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            return InvertValue( value );
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            return InvertValue( value );
        }

        /// <summary>
        /// Null inverts to true. Other values go through bool.Parse on their text, so "True" or
        /// "false" in any case work. Text such as "yes" or "1" yields an "Error: " string instead
        /// of a bool.
        /// </summary>
        private object InvertValue( object value )
        {
            try
            {
                if(value == null)
                {
                    return true;
                }

                return !bool.Parse( value.ToString() );
            }
            catch(Exception ex)
            {
                return $"Error: {ex}";
            }
        }
    }
}
