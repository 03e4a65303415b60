/*
 * Holds a QR code saved as a backup, with the instants it was received and expires and its refresh
 * interval.
 */
using NodaTime;

namespace QuaveRa.App.Common.Contracts.Models
{
    public class BackupQrCode
    {
        public string QrCode { get; set; }
        public Instant ExpiresAt { get; set; }
        public Instant ReceivedAt { get; set; }
        public Duration RefreshFrequency { get; set; }
    }
}
