/*
 * Formats date strings with a culture chosen once at construction: the current culture, or the
 * replacement the configured date-format map names for it. FormatFromKey reads its format pattern
 * from the DateTimeFormats translations.
 */
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Common.Services;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace QuaveRa.App.Member.Shared.Services.Dates
{
    public class DateFormatter : IDateFormatter
    {
        private readonly ITranslationService _translationService;
        private readonly CultureInfo _culture;

        public DateFormatter(ICultureService cultureService, IAppConfiguration appConfiguration, ITranslationService translationService)
        {
            _translationService = translationService;
            _culture = RemapCulture(appConfiguration.DateFormatCulture, cultureService.CurrentCulture);
        }

        /// <summary>
        /// Map lines have the form source:target, and blank lines or lines without a colon are
        /// skipped. E.g. with current culture en-IE and a line en-IE:en-GB, en-GB is used, while an
        /// unlisted culture is returned unchanged. Two lines with the same source make ToDictionary
        /// throw.
        /// </summary>
        private static CultureInfo RemapCulture(IEnumerable<string> map, CultureInfo currentCulture)
        {
            var cultureMap = map.Where(line => !string.IsNullOrWhiteSpace(line) && line.Contains(":")).Select(line => line.Split(':')).ToDictionary(i => i.First(), i => i.Last());

            if (cultureMap.TryGetValue(currentCulture.Name, out var dateFormatCulture))
            {
                return new CultureInfo(dateFormatCulture);
            }

            return currentCulture;
        }

        public string Format(string format, params object[] args)
        {
            return string.Format(_culture, format, args);
        }

        public string FormatFromKey(string key, params object[] args)
        {
            var format = _translationService.GetTranslation(key, "DateTimeFormats", false, false, false);
            return string.Format(_culture, format, args);
        }
    }
}
