/*
 * Flags for which entry methods a gym supports: PIN and QR code.
 */
namespace QuaveRa.App.Member.Shared.AppModels.Gyms
{
    public sealed class GymAccessOptions
    {
        public bool PinAccess { get; set; }

        public bool QrCodeAccess { get; set; }
    }
}
