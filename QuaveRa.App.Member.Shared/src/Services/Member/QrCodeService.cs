/*
 * Fetches live QR access codes from the member client and keeps a backup copy in member settings.
 * GetLiveQrCodeAsync turns the relative ExpiresIn and RefreshIn durations into absolute instants
 * from the current time. SaveBackupQrCode stores a valid code as a BackupQrCode.
 * DownloadBackupQrCodeAsync refreshes the backup when none exists or the stored one is more than
 * six hours old. Settings load lazily into _memberSettings, and SaveBackupQrCode replaces that
 * field with the provider's updated result.
 */
using System.Threading;
using System.Threading.Tasks;
using NodaTime;
using QuaveRa.App.Member.Shared.AppModels.Member;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Providers.Dates;
using QuaveRa.App.Member.Shared.Providers.MemberSettings;
using QuaveRa.App.Common.Contracts.Models;

namespace QuaveRa.App.Member.Shared.Services.Member
{
    public class QrCodeService : IQrCodeService
    {
        /// <summary>
        /// Backup age in hours past which a new copy is downloaded. The comparison is strict, so
        /// exactly 6 hours does not trigger one.
        /// </summary>
        private const double BackupQrCodeDownloadIntervalInHours = 6;

        private readonly IMemberSettingsProvider _memberSettingsProvider;
        private readonly ICachedMemberClient _memberClient;
        private readonly IDateProvider _dateProvider;
        
        /// <summary>
        /// Cached settings, null until GetBackupQrCodeAsync or SaveBackupQrCode fills them.
        /// </summary>
        private MemberSettings _memberSettings;

        public QrCodeService(
            IMemberSettingsProvider memberSettingsProvider, 
            ICachedMemberClient memberClient,
            IDateProvider dateProvider)
        {
            _memberSettingsProvider = memberSettingsProvider;
            _memberClient = memberClient;
            _dateProvider = dateProvider;
        }

        public async Task<TemporaryQRCode> GetLiveQrCodeAsync(CancellationToken cancellationToken)
        {
            var qrCode = await _memberClient.GetQrAccessCodeAsync(cancellationToken);
            return UpdateQrCodeNodaTimeProperties(qrCode, _dateProvider.GetCurrentDateTimeInstant());
        }

        /// <summary>
        /// Invalid codes are dropped silently. RefreshFrequency is RefreshAt minus now: with
        /// RefreshAt at 10:05 and now at 10:00 it is 5 minutes. The validity check guarantees it is
        /// positive.
        /// </summary>
        public async Task SaveBackupQrCode(TemporaryQRCode temporaryQrCode, Instant now)
        {
            if (!IsQrCodeValid(temporaryQrCode, now))
            {
               return;
            }

            _memberSettings = await _memberSettingsProvider.UpdateSettingsAsync(
                s => s.BackupQrCode = new BackupQrCode
                {
                    ReceivedAt = temporaryQrCode.ReceivedAt,
                    ExpiresAt = temporaryQrCode.ExpiresAt,
                    QrCode = temporaryQrCode.QrCode,
                    RefreshFrequency = temporaryQrCode.RefreshAt - now
                });
        }

        public async Task DownloadBackupQrCodeAsync(CancellationToken cancellationToken)
        {
            var backUpQrCode = await GetBackupQrCodeAsync();
            
            if (ShouldDownloadBackupQrCode(backUpQrCode))
            {
                // If the live code is null or invalid, SaveBackupQrCode returns without saving,
                // and the old backup stays.
                var qrCode = await GetLiveQrCodeAsync(cancellationToken);
                await SaveBackupQrCode(qrCode, _dateProvider.GetCurrentDateTimeInstant());
            }
        }

        public async Task<BackupQrCode> GetBackupQrCodeAsync()
        {
            // The provider is asked only while the cached value is null, so a null result is
            // retried on the next call.
            _memberSettings ??= await _memberSettingsProvider.GetSettingsAsync();
            return _memberSettings?.BackupQrCode;
        }

        /// <summary>
        /// A backup stays usable while now is strictly before ExpiresAt.
        /// </summary>
        public bool IsQrCodeValid(BackupQrCode backupQrCode, Instant now)
        {
            return !string.IsNullOrEmpty(backupQrCode?.QrCode) 
                   && now < backupQrCode.ExpiresAt;
        }
        
        /// <summary>
        /// A live code needs text, an ExpiresAt other than default(Instant), and a RefreshAt still
        /// in the future. The backup check uses ExpiresAt instead.
        /// </summary>
        public bool IsQrCodeValid(TemporaryQRCode tempQrCode, Instant now)
        {
            return !string.IsNullOrEmpty(tempQrCode?.QrCode)
                   && tempQrCode.ExpiresAt != default
                   && tempQrCode.RefreshAt > now;
        }

        private TemporaryQRCode UpdateQrCodeNodaTimeProperties(TemporaryQRCode tempQrCode, Instant receivedAt)
        {
            if (tempQrCode != null)
            {
                // Example: received at 12:00:00 with ExpiresIn 30 s and RefreshIn 20 s gives
                // ExpiresAt 12:00:30 and RefreshAt 12:00:20.
                tempQrCode.ExpiresAt = receivedAt.Plus(tempQrCode.ExpiresIn);
                tempQrCode.RefreshAt = receivedAt.Plus(tempQrCode.RefreshIn);
                tempQrCode.ReceivedAt = receivedAt;
            }
            return tempQrCode;
        }

        /// <summary>
        /// A missing backup always downloads. A backup whose ReceivedAt is default never downloads
        /// by age. Example: received 08:00, now 14:01, age 6.02 h &gt; 6, so it downloads.
        /// </summary>
        private bool ShouldDownloadBackupQrCode(BackupQrCode backUpQrCode)
        {
            var now = _dateProvider.GetCurrentDateTimeInstant();
            
            return backUpQrCode == null ||
                   (backUpQrCode.ReceivedAt != default && now.Minus(backUpQrCode.ReceivedAt).TotalHours > BackupQrCodeDownloadIntervalInHours);  
        }
    }
}
