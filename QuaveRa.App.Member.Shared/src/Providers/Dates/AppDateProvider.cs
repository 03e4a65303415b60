/*
 * Wraps the date provider registered as "Common" and shifts every time it returns by one fixed
 * duration; the time zone is passed through unchanged. In production or beta, matched
 * case-insensitively, the shift is zero. In any other environment it is the configured
 * DateTimeAdjustment.
 */
using System;
using NodaTime;
using NodaTime.Text;
using QuaveRa.App.Common.Configs;

namespace QuaveRa.App.Member.Shared.Providers.Dates
{
    public class AppDateProvider : IDateProvider
    {
        private readonly IDateProvider _dateProvider;

        public AppDateProvider(IAppConfiguration appConfig, INamedInterfaceProvider namedInterfaceProvider)
        {
            _dateProvider = namedInterfaceProvider.Resolve<IDateProvider>("Common");

            // _durationPattern is usable here because field initializers run before the
            // constructor body.
            _adjustment = appConfig.Environment?.ToLowerInvariant() == "production" || appConfig.Environment?.ToLowerInvariant() == "beta"
                ? _durationPattern.Parse("0:00:00:00").Value
                : appConfig.DateTimeAdjustment;
        }

        public DateTime UtcNow
        {
            get
            {
                return (Instant.FromDateTimeUtc(_dateProvider.UtcNow) + _adjustment)
                    .ToDateTimeUtc();
            }
        }

        public DateTime GetCurrentBusinessDateTime()
        {
            return (Instant.FromDateTimeUtc(_dateProvider.GetCurrentBusinessDateTime()) + _adjustment)
                .ToDateTimeUtc();
        }

        public DateTime GetCurrentBusinessDay()
        {
            // ToUniversalTime comes first because Instant.FromDateTimeUtc accepts only values of
            // Kind Utc.
            return (Instant.FromDateTimeUtc(_dateProvider.GetCurrentBusinessDay().ToUniversalTime()) + _adjustment)
                .ToDateTimeUtc();
        }
        public LocalDate GetCurrentDate(DateTimeZone zone)
        {
            // The cast truncates, so an adjustment of 1 day 20 hours moves the date by 1 day, and
            // one of 23 hours leaves it unchanged.
            return _dateProvider.GetCurrentDate(zone).Plus(Period.FromDays((int)_adjustment.TotalDays));
        }

        public Instant GetCurrentDateTimeInstant()
        {
            return _dateProvider.GetCurrentDateTimeInstant() + _adjustment;
        }

        public DateTimeZone GetCurrentDateTimeZone()
        {
            return _dateProvider.GetCurrentDateTimeZone();
        }

        private Duration _adjustment;
        private DurationPattern _durationPattern = DurationPattern.CreateWithInvariantCulture("-D:hh:mm:ss");
    }
}
