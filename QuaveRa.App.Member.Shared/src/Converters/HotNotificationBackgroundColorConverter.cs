/*
 * Chooses the background colour for a hot notification from its message level. The level becomes a
 * resource key, the key is looked up in the XAML resource dictionary service, and White is
 * returned when the value is not a UrlMessage or the lookup yields null. The key table differs
 * from the text-colour converter's table, so the two converters must be kept in step by hand when
 * levels change.
 */
using System;
using System.Globalization;
using QuaveRa.Api.Contracts;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.AppModels.Messages;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class HotNotificationBackgroundColorConverter : IValueConverter
    {
        private readonly IXamlResourceDictionaryService _resourceDictionaryService;

        public HotNotificationBackgroundColorConverter( IXamlResourceDictionaryService resourceDictionaryService )
        {
            _resourceDictionaryService = resourceDictionaryService;
        }

        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            if(value is UrlMessage notification)
            {
                string textColor;

                switch(notification.Level)
                {
                    // Neutral and Negative share one key. Promotional maps to the negative info
                    // colour, Positive maps to the positive one, and any other level falls to the
                    // neutral info colour.
                    case MessageLevel.Neutral:
                    case MessageLevel.Negative:
                        textColor = "monoWhite";
                        break;
                    case MessageLevel.Promotional:
                        textColor = "InfoNegative";
                        break;
                    case MessageLevel.Positive:
                        textColor = "InfoPositive";
                        break;
                    default:
                        textColor = "InfoNeutral";
                        break;
                }

                var color = _resourceDictionaryService.GetValue( textColor );
                // The cast requires the resource under the key to be a Color.
                return color != null ? (Color) color : Color.White;
            }
            else
            {
                return Color.White;
            }
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotSupportedException();
        }
    }
}
