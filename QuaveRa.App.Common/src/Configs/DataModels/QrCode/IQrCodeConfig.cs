/*
 * Contract for the QR code request timeout and retry delay, both typed as NodaTime Duration.
 */
using NodaTime;

namespace QuaveRa.App.Common.Configs.DataModels.QrCode
{
    public interface IQrCodeConfig
    {
        Duration RequestTimeoutMilliseconds { get; set; }

        Duration RetryDelayMilliseconds { get; set; }
    }
}
