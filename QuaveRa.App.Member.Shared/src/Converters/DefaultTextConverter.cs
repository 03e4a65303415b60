/*
 * Shows the bound string when it has content, and otherwise falls back to a translated default
 * named by the converter parameter in Category.Key form.
 */
using System;
using System.Globalization;
using QuaveRa.App.Common.Services;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class DefaultTextConverter : IValueConverter
    {
        private readonly ITranslationService _translationService;

        public DefaultTextConverter(ITranslationService translationService)
        {
            _translationService = translationService;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string currentValue && !string.IsNullOrEmpty(currentValue))
            {
                return currentValue;
            }

            // Without a usable parameter, the original value passes through unchanged, even if it
            // is null or empty.
            if (!(parameter is string translationConfig) || string.IsNullOrEmpty(translationConfig))
            {
                return value;
            }

            // Exactly one dot is required: 'Home.Title' gives category Home and key Title, while
            // 'Title' or 'A.B.C' returns the value unchanged.
            var tokens = translationConfig.Split('.');
            if (tokens.Length != 2)
            {
               return value;
            }

            var category = tokens[0];
            var key = tokens[1];

            return _translationService.GetTranslation(key, category);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
