/*
 * Looks up a Style in the XAML resource dictionary service by a key built from the bound value. An
 * optional format string in the parameter can wrap that key.
 */
using System;
using System.Globalization;
using QuaveRa.App.Common.Services;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class ResourceToStyleConverter : IValueConverter
    {
        private readonly IXamlResourceDictionaryService _resourceDictionaryService;

        public ResourceToStyleConverter(IXamlResourceDictionaryService resourceDictionaryService)
        {
            _resourceDictionaryService = resourceDictionaryService;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting to text first lets enums, numbers and other non-string values act as
            // keys. Null stays null and ends in the null return below.
            value = value?.ToString();

            if (value is string resource)
            {
                if (parameter is string format)
                {
                    if (!string.IsNullOrEmpty(format))
                    {
                        // For example, the value "Title" with the parameter "{0}Label" looks up
                        // "TitleLabel".
                        resource = string.Format(format, resource);
                    }
                }

                // A missing key casts null and returns null. A resource that is not a Style makes
                // the cast throw.
                return (Style) _resourceDictionaryService.GetValue(resource);
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
