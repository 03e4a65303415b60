/*
 * Shows a translated None text in place of a null, empty or whitespace string and passes every
 * other string through unchanged.
 */
using System;
using System.Globalization;
using QuaveRa.App.Common.Services;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Filters.Converters
{
    public class FilterOptionNoneConverter : IValueConverter
    {
        private readonly ITranslationService _translationService;

        public FilterOptionNoneConverter(ITranslationService translationService)
        {
            _translationService = translationService;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-string values also land here, because the as-cast yields null, so they become
            // the None text too.
            if (string.IsNullOrWhiteSpace(value as string))
                return GetTranslation("None");

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Keys are looked up in the FilterOptionNoneConverterText category.
        /// </summary>
        private string GetTranslation(string key)
        {
            return _translationService.GetTranslation(key, "FilterOptionNoneConverterText", false, false, false);
        }
    }
}
