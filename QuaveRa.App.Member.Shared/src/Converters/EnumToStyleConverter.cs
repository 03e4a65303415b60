using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    /// <summary>
    /// Using the provided <see cref="TrueStyle">TrueStyle</see> and <see cref="FalseStyle"/>,
    /// converts a <see cref="Enum" /> to a <see cref="Xamarin.Forms.Style"/>.
    /// </summary>
    public class EnumToStyleConverter : IValueConverter
    {
        /// <summary>
        /// Gets or sets the style that is returned when the bound <see cref="Enum"/> 
        /// equals the <see cref="IValueConverter.Convert"/> parameter.
        /// </summary>
        public Style TrueStyle { get; set; }

        /// <summary>
        /// Gets or sets the style that is returned when the bound <see cref="Enum"/>
        /// does not equal the <see cref="IValueConverter.Convert"/> parameter.
        /// </summary>
        public Style FalseStyle { get; set; }

        /// <summary>
        /// Converts the bound enum value to a <see cref="Style"/> based on equality to the parameter
        /// </summary>
        /// <param name="value">The enum value that is being bound</param>
        /// <param name="parameter">The converter parameter {the value to compare with}</param>
        /// <returns>Returns <see cref="TrueStyle"/> if the value equals the parameter, otherwise <see cref="FalseStyle"/></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Enum enumValue && parameter is string compareEnumToString)
            {
                var enumValueString = enumValue.ToString();

                return enumValueString == compareEnumToString ? TrueStyle : FalseStyle;
            }

            return null;
        }

        /// <summary>
        /// Converts a <see cref="Style"/> back to a <see cref="Enum"/>. 
        /// This is not supported and will always throw a <see cref="NotSupportedException"/>.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
