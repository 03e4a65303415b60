/*
 * Member QR codes come in two forms. A live temporary code is fetched with a cancellation token,
 * and a backup code can be saved, downloaded and read back. Both validity checks take an explicit
 * Instant, so the caller supplies the current time.
 */
using System.Threading;
using System.Threading.Tasks;
using NodaTime;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Common.Contracts.Models;

namespace QuaveRa.App.Member.Shared.Services.Member
{
    public interface IQrCodeService
    {
        Task<TemporaryQRCode> GetLiveQrCodeAsync(CancellationToken cancellationToken);

        Task SaveBackupQrCode(TemporaryQRCode temporaryQrCode, Instant now);

        Task DownloadBackupQrCodeAsync(CancellationToken cancellationToken);

        Task<BackupQrCode> GetBackupQrCodeAsync();

        bool IsQrCodeValid(BackupQrCode backupQrCode, Instant now);

        bool IsQrCodeValid(TemporaryQRCode tempQrCode, Instant now);
    }

}
