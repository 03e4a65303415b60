/*
 * Supplies both the text and the style of a weekly summary header, chosen by the binding parameter
 * text or style. A summary with Order 0 is labelled with the ThisWeek translation in a subtitle
 * style. Other weeks show their start and end dates through a named date format in a body style.
 * Styles are fetched from the resource dictionary service by key. Any other value, any other
 * parameter, or a parameter that is not a string yields null.
 */
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Models.Sessions;
using QuaveRa.App.Member.Shared.Services.Dates;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Activity.Summary.Converters
{
    public class SessionSummaryWeekHeaderConverter : IValueConverter
    {
        private readonly ITranslationService _translationService;
        private readonly IDateFormatter _dateFormatter;
        private readonly IXamlResourceDictionaryService _resourceDictionaryService;
        /// <summary>
        /// The XAML binding must pass these parameter values exactly, because the comparison is
        /// ordinal and case-sensitive.
        /// </summary>
        private readonly string _textParam = "text";
        private readonly string _styleParam = "style";
        /// <summary>
        /// These resource keys are looked up on every conversion. The result is cast to Style, so
        /// each key must name a Style resource.
        /// </summary>
        private readonly string _subtitleMBlackKey = "SubtitleMBlack";
        private readonly string _bodyMBlackKey = "BodyMBlack";

        public SessionSummaryWeekHeaderConverter(ITranslationService translationService,
                                                 IDateFormatter dateFormatter,
                                                 IXamlResourceDictionaryService resourceDictionaryService)
        {
            _translationService = translationService;
            _dateFormatter = dateFormatter;
            _resourceDictionaryService = resourceDictionaryService;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is WeeklySessionSummary sessionSummary && parameter is string stringParam)
            {
                if (stringParam == _textParam)
                {
                    if (sessionSummary.Order == 0)
                    {
                        return _translationService.GetTranslation("ThisWeek", "SessionSummaryText");
                    }

                    // Both week bounds go to one format key, which produces a single range string.
                    return _dateFormatter.FormatFromKey("ShortDayMonthB", sessionSummary.WeekStartDate, sessionSummary.WeekEndDate);
                }
                else if (stringParam == _styleParam)
                {
                    if (sessionSummary.Order == 0)
                    {
                        return (Style)_resourceDictionaryService.GetValue(_subtitleMBlackKey);
                    }

                    return (Style)_resourceDictionaryService.GetValue(_bodyMBlackKey);
                }
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
