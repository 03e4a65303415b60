/*
 * Binding converter that gives the negation of IsEqualConverter.AreEqual on the bound value and
 * the converter parameter, so it and IsEqualConverter always return opposite results for the same
 * inputs.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    /// <summary>
    /// True when the value differs from the parameter.
    /// </summary>
    public class IsNotEqualConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !IsEqualConverter.AreEqual(value, parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only: a binding that writes back through this converter throws.
            throw new NotSupportedException();
        }
    }
}
