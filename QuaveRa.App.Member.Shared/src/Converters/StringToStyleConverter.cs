/*
 * Selects a Style by matching a bound string against a list of named styles set as properties,
 * typically from XAML. When no style matches, it can report the miss as a tracking event and then
 * returns DefaultStyle.
 */
using System;
using System.Globalization;
using System.Linq;
using QuaveRa.App.Common.Services;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class NamedStyle
    {
        public string StyleName { get; set; }
        public Style Style { get; set; }
    }

    public class StringToStyleConverter : IValueConverter
    {
        private readonly ITrackingAppCenterService _trackingAppCenterService;

        public NamedStyle[] Styles { get; set; }
        public Style DefaultStyle { get; set; }
        public bool LogDefaultStyleUsed { get; set; }

        public StringToStyleConverter(ITrackingAppCenterService trackingAppCenterService)
        {
            _trackingAppCenterService = trackingAppCenterService;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Style style = null;

            // Matching is exact and case-sensitive, and the first entry with that name wins. A
            // non-string value or an unset Styles list leaves style null.
            if (value is string categoryName && Styles != null)
            {
                var namedStyle = Styles.FirstOrDefault(x => x.StyleName == categoryName);

                style = namedStyle?.Style;
            }

            // The event fires on every miss, including a non-string value, and whether or not
            // DefaultStyle is set.
            if (LogDefaultStyleUsed && style == null)
            {
                _trackingAppCenterService.TrackCustomEvent($"Style missing for value '{value}'");
            }

            return style ?? DefaultStyle;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
