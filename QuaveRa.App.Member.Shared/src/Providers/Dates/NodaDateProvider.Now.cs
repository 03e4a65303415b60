using NodaTime;

namespace QuaveRa.App.Member.Shared.Providers.Dates
{
    /// <summary>
    /// The current time of the device's time zone, moved by the configured adjustment (none in
    /// production and beta), as AppDateProvider does.
    /// </summary>
    public partial class NodaDateProvider
    {
        public ZonedDateTime ZonedNow => Clock.GetCurrentZonedDateTime().Plus(_adjustment);

        public LocalDateTime Now => ZonedNow.LocalDateTime;

        public LocalDate Today => Now.Date;
    }
}
