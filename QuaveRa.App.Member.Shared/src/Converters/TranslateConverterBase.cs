/*
 * Translates a bound key through the translation service. The value is the key and the parameter
 * is the category. It is abstract so that concrete converters such as TranslateConverter supply
 * the service through their constructors.
 */
using System;
using System.Globalization;
using QuaveRa.App.Common.Services;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public abstract class TranslateConverterBase : IValueConverter
    {
        private readonly ITranslationService _translationService;

        protected TranslateConverterBase( ITranslationService translationService )
        {
            _translationService = translationService;
        }

        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            try
            {
                // A null value or parameter throws on ToString, and that failure, like any failure
                // inside the service, returns the plain string "Error".
                return _translationService.GetTranslation(value.ToString(), parameter.ToString(), false, false, false);
            }
            catch(Exception ex)
            {
                return "Error";
            }
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotSupportedException();
        }
    }
}
