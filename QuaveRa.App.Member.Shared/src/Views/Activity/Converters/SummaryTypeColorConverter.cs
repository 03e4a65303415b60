/*
 * Picks a color for each session summary category by looking up a fixed resource key through an
 * injected resource dictionary service, for Xamarin.Forms bindings. Only four categories have
 * keys; anything else, including null or a value of another type, converts to null. Conversion
 * runs one way only.
 */
using System;
using System.Globalization;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Enums;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Activity.Converters
{
    public class SummaryTypeColorConverter : IValueConverter
    {
        private readonly IXamlResourceDictionaryService _xamlResourceDictionaryService;

        public SummaryTypeColorConverter(IXamlResourceDictionaryService xamlResourceDictionaryService)
        {
            _xamlResourceDictionaryService = xamlResourceDictionaryService;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is SessionSummaryType sessionSummaryType)
            {
                // Enum members not listed here leave the switch without returning and reach the
                // null result below.
                switch (sessionSummaryType)
                {
                    case SessionSummaryType.GymVisits:
                        return _xamlResourceDictionaryService.GetValue("BrandSecondary1");
                    case SessionSummaryType.GymActivities:
                        return _xamlResourceDictionaryService.GetValue("InfoNeutral");
                    case SessionSummaryType.TrainingWorkouts:
                        return _xamlResourceDictionaryService.GetValue("InfoNeutral2");
                    case SessionSummaryType.WorkoutTime:
                        return _xamlResourceDictionaryService.GetValue("BrandPrimary1");
                }
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A binding that writes back to its source gets this exception, so bindings using this
            // converter must stay one-way.
            throw new NotSupportedException();
        }
    }
}
