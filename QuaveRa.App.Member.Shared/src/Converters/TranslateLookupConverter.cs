/*
 * Translates a string key in the category given by the parameter, passing true as the last flag,
 * unlike the other translate converters. When the service returns null, the key itself is shown
 * instead.
 */
using System;
using System.Globalization;
using QuaveRa.App.Common.Services;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class TranslateLookupConverter : IValueConverter
    {
        private readonly ITranslationService _translationService;

        public TranslateLookupConverter( ITranslationService translationService )
        {
            _translationService = translationService;
        }

        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            if(value is string key)
            {
                return _translationService.GetTranslation(key, parameter.ToString(), false, false, true) ?? key;
            }

            // Non-string values, null included, produce an empty string, so the bound text is
            // cleared rather than left unchanged.
            return string.Empty;
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotSupportedException();
        }
    }
}
