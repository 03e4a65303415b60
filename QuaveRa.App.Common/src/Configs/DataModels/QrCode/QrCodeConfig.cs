/*
 * Stores the QR code request timeout and retry delay as NodaTime Duration values, which are
 * independent of any unit.
 */
using NodaTime;

namespace QuaveRa.App.Common.Configs.DataModels.QrCode
{
    public class QrCodeConfig : IQrCodeConfig
    {
        public Duration RequestTimeoutMilliseconds { get; set; }

        public Duration RetryDelayMilliseconds { get; set; }
    }
}
