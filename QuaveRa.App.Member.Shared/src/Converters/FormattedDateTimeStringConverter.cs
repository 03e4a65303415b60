/*
 * Formats a bound date with the date formatter, using a format key taken from the converter
 * parameter. Any failure is reported to the translation error handler and shown as an error string
 * instead of being thrown.
 */
using System;
using System.Globalization;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Services.Dates;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Converters
{
    public class FormattedDateTimeStringConverter : IValueConverter
    {
        private readonly ITranslationErrorHandler _errorHandler;
        private readonly IDateFormatter _dateFormatter;

        public FormattedDateTimeStringConverter(IDateFormatter dateFormatter, ITranslationErrorHandler handleErrors)
        {
            _dateFormatter = dateFormatter;
            _errorHandler = handleErrors;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Declared outside the try so the catch can put the key in its message; it stays empty
            // if the failure comes before the key is read.
            string formatKey = "";
            try
            {
                if (value == null)
                {
                    return "";
                }

                if (value is DateTime date)
                {
                    // DateTime.MinValue counts as an unset date and shows as empty; values that
                    // are not DateTime go straight to the formatter.
                    if (date == DateTime.MinValue)
                    {
                        return "";
                    }
                }

                formatKey = System.Convert.ToString(parameter);
                return _dateFormatter.FormatFromKey(formatKey, value);
            }
            catch (Exception e)
            {
                _errorHandler.HandleError("FormattedDateTimeStringConverter Error for DateTimeFormats." + formatKey + " - " + e.Message);
                return "Error: " + e.Message;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
