/*
 * Picks the text colour for a hot notification from its message level. It maps the level to a
 * resource key and reads that key from the XAML resource dictionary service. Red is returned when
 * the value is not a UrlMessage or the dictionary has nothing under the chosen key.
 */
using System;
using System.Globalization;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.AppModels.Messages;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class HotNotificationActionTextColorConverter : IValueConverter
    {
        private readonly IXamlResourceDictionaryService _resourceDictionaryService;

        public HotNotificationActionTextColorConverter( IXamlResourceDictionaryService resourceDictionaryService )
        {
            _resourceDictionaryService = resourceDictionaryService;
        }

        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            if(value is UrlMessage notification)
            {
                string textColor;

                // Only Negative and Positive get their own keys; every other level shares the
                // white resource.
                switch(notification.Level)
                {
                    case MessageLevel.Negative:
                        textColor = "InfoNegative";
                        break;
                    case MessageLevel.Positive:
                        textColor = "InfoPositive";
                        break;
                    default:
                        textColor = "MonoWhite"; //Neutral, Standard, and PromotionalContent
                        break;
                }

                var color = _resourceDictionaryService.GetValue( textColor );
                // A found resource is cast straight to Color, so the resource stored under the key
                // must be a Color or the cast throws.
                return color != null ? (Color) color : Color.Red;
            }
            else
            {
                return Color.Red;
            }
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotSupportedException();
        }
    }
}
