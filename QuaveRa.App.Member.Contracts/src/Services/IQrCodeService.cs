/*
 * Covers the QR code cycle: fetch a live code with cancellation, store it as a backup along with
 * an instant, read the backup back, and check either kind of code for validity against a supplied
 * instant.
 */
using QuaveRa.App.Common.Contracts.Models;
using QuaveRa.Api.Contracts;
using NodaTime;
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Contracts.Services
{
    public interface IQrCodeService
    {
        Task<TemporaryQrCodeData> GetLiveQrCodeAsync(CancellationToken cancellationToken);

        Task SaveBackupQrCode(TemporaryQrCodeData temporaryQrCode, Instant now);

        Task<BackupQrCode> GetBackupQrCodeAsync();

        bool IsQrCodeValid(BackupQrCode backupQrCode, Instant now);

        bool IsQrCodeValid(TemporaryQrCodeData liveQrCode, Instant now);

        /// <summary>
        /// Returns a QR code whose refresh and expiry times are set from the instant it was
        /// received.
        /// </summary>
        TemporaryQrCodeData UpdateRefreshAtAndExpiresAt(
            TemporaryQrCodeData tempQrCode,
            Instant receivedOn);
    }
}
