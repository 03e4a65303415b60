/*
 * Formats a count into grammatical text, using the binding parameter as the phrase to inflect
 * through the GrammaticalNumberFormat extension. Without a non-blank string parameter the value
 * passes through unchanged.
 */
using System;
using System.Globalization;
using QuaveRa.App.Member.Shared.Extensions;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class IntegerCountToDescriptionConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            try
            {
                if(parameter is string expectedStateString)
                {
                    if(!string.IsNullOrWhiteSpace( expectedStateString ))
                    {
                        // Null counts as 0. Any other value must have text that int.Parse accepts;
                        // "3.5" or "abc" throws here and goes to the catch.
                        int count = value == null ? 0 : int.Parse( value.ToString() );
                        return expectedStateString.GrammaticalNumberFormat(count);
                    }
                }
            }
            catch(Exception ex)
            {
                // Failures come back as a string that starts "Error: " and holds the exception
                // text, so the fault shows in the UI instead of being thrown.
                return $"Error: {ex}";
            }

            return value;
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotSupportedException();
        }
    }
}
