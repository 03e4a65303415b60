/*
 * Holds a QR code string with its refresh and expiry moments and durations; ReceivedAt is not
 * filled by the mapping.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.AppModels.Member
{
    public sealed class TemporaryQRCode
    {
        public string QrCode { get; set; }

        public Instant ReceivedAt { get; set; }

        public Instant RefreshAt { get; set; }

        public Instant ExpiresAt { get; set; }

        public Duration RefreshIn { get; set; }

        public Duration ExpiresIn { get; set; }
    }
}
