/*
 * Builds the seven translated weekday entries and rotates them so the configured first day of the
 * week comes first. The public method fills a DaysOfWeekText through the translation service under
 * "DateTimeFormats". The private overload pairs each translation with its System.DayOfWeek,
 * rotates the list and numbers each entry's list position.
 */
using System.Linq;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Text;

namespace QuaveRa.App.Member.Shared.Factories.DaysOfWeek
{
    public class DaysOfWeekFactory : IDaysOfWeekFactory
    {
        private const int DaysOfWeekCount = 7;
        private readonly ITranslationService _translationService;
        private readonly IAppConfiguration _appConfiguration;

        public DaysOfWeekFactory(ITranslationService translationService, IAppConfiguration appConfiguration)
        {
            _translationService = translationService;
            _appConfiguration = appConfiguration;
        }

        public System.Collections.Generic.IEnumerable<ILocalizedDayOfWeek> GetOrderedDaysOfWeek()
        {
            var daysOfWeekText = new DaysOfWeekText();
            _translationService.ResolveProperties(daysOfWeekText, "DateTimeFormats");
            return GetOrderedDaysOfWeek(daysOfWeekText).ToList();
        }

        private System.Collections.Generic.IEnumerable<ILocalizedDayOfWeek> GetOrderedDaysOfWeek(IDaysOfWeekText
            translatedWeekDays)
        {
            var dateTimeFormatInfo = System.Globalization.DateTimeFormatInfo.CurrentInfo;

            var localizedDaysOfWeek = new System.Collections.Generic.List<ILocalizedDayOfWeek>();

            // The array order, Sunday to Saturday, matches the System.DayOfWeek values 0 to 6.
            // GetDayOfWeek relies on this when it casts the index.
            var translatedDaysOfWeek = ConvertToArray(translatedWeekDays);

            for (var i = 0; i < DaysOfWeekCount; i++)
            {
                localizedDaysOfWeek.Add(new LocalizedDayOfWeek(GetDayOfWeek(i), translatedDaysOfWeek[i]));
            }

            var firstDayOfWeek = _appConfiguration.FirstDayOfWeek;

            // Each pass moves the head to the tail, a left rotation. FirstDayOfWeek 1 yields
            // Monday first and Sunday last, and 7 returns to the original order. Zero or a
            // negative value leaves the order unchanged.
            for (var i = 0; i < firstDayOfWeek; i++)
            {
                var d = localizedDaysOfWeek[0];
                localizedDaysOfWeek.RemoveAt(0);
                localizedDaysOfWeek.Add(d);
            }

            // AbbreviatedDayNames has seven entries, so each of the seven items gets a
            // ListPosition equal to its index after rotation.
            for (var i = 0; i < dateTimeFormatInfo.AbbreviatedDayNames.Length; i++)
            {
                localizedDaysOfWeek[i].ListPosition = i;
            }

            return localizedDaysOfWeek;
        }

        private string[] ConvertToArray(IDaysOfWeekText translateDaysOfWeekText)
        {
            return new[]
            {
                translateDaysOfWeekText.Sunday,
                translateDaysOfWeekText.Monday,
                translateDaysOfWeekText.Tuesday,
                translateDaysOfWeekText.Wednesday,
                translateDaysOfWeekText.Thursday,
                translateDaysOfWeekText.Friday,
                translateDaysOfWeekText.Saturday,
            };
        }

        private System.DayOfWeek GetDayOfWeek(int index)
        {
            return (System.DayOfWeek) index;
        }
    }
}
