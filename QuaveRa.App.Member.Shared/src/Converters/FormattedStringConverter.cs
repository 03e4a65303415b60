/*
 * Looks up a format string named by the parameter in Category.Key form and inserts the bound value
 * into it; any failure is reported and shown as an 'Error:' string.
 */
using System;
using System.Globalization;
using QuaveRa.App.Common.Services;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class FormattedStringConverter : IValueConverter
    {
        private ITranslationErrorHandler _errorHandler;
        private ITranslationService _translationService;

        public FormattedStringConverter(ITranslationErrorHandler handleErrors, ITranslationService translationService)
        {
            _errorHandler = handleErrors;
            _translationService = translationService;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string category = "";
            string key = "";
            try
            {
                if (value == null)
                {
                    return "";
                }

                var paramString = System.Convert.ToString(parameter);
                string[] paramTokens = paramString.Split('.');
                // Missing parts become empty: 'Home' gives category Home and an empty key, and
                // 'A.B.C' uses only A and B.
                category = paramTokens.Length > 0 ? paramTokens[0] : "";
                key = paramTokens.Length > 1 ? paramTokens[1] : "";

                // The translation needs a {0} placeholder to show the value; a higher index such
                // as {1} raises FormatException, which the catch turns into an error string.
                return string.Format(_translationService.GetTranslation(key, category), value);
            }
            catch (Exception e)
            {
                _errorHandler.HandleError("FormattedStringConverter Error for " + category + "." + key + " - " + e.Message);
                return "Error: " + e.Message;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
