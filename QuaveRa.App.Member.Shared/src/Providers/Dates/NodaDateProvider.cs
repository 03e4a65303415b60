using System.Linq;
using NodaTime;
using NodaTime.Extensions;
using NodaTime.Text;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Shared.Factories.DaysOfWeek;

namespace QuaveRa.App.Member.Shared.Providers.Dates
{
    public partial class NodaDateProvider : INodaDateProvider
    {
        private readonly Duration _adjustment;
        private readonly IDaysOfWeekFactory _daysOfWeekFactory;
        private ZonedClock Clock => SystemClock.Instance.InZone(DateTimeZoneProviders.Tzdb.GetSystemDefault());
        private readonly DurationPattern _durationPattern = DurationPattern.CreateWithInvariantCulture("-D:hh:mm:ss");

        public NodaDateProvider(IAppConfiguration appConfig, IDaysOfWeekFactory daysOfWeekFactory)
        {
            // The same rule as AppDateProvider applies: "production" and "beta" get no offset, and
            // everything else uses the configured DateTimeAdjustment.
            _adjustment = appConfig.Environment?.ToLowerInvariant() == "production" || appConfig.Environment?.ToLowerInvariant() == "beta"
                ? _durationPattern.Parse("0:00:00:00").Value
                : appConfig.DateTimeAdjustment;
            _daysOfWeekFactory = daysOfWeekFactory;
        }

        public LocalDate GetStartDateOfCurrentWeek()
        {
            ILocalizedDayOfWeek firstDayOfWeek = _daysOfWeekFactory.GetOrderedDaysOfWeek().First();
            // The start of the week is the latest first ordered day on or before today. Example: a
            // first day of 1 and today at 3 gives today minus 2 days; a first day of 0 (Sunday)
            // and today at 7 (Sunday) gives today.
            LocalDate weekStart = Today.PlusDays(-(((int)Today.DayOfWeek - (int)firstDayOfWeek.DayOfWeek + 7) % 7));
            return weekStart;
        }
    }
}
