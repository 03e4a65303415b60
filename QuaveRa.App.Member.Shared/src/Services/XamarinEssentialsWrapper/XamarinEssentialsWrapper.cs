/*
 * Puts Xamarin.Essentials device platform, SMS composing and email composing behind an interface
 * so callers do not use the static APIs directly.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace QuaveRa.App.Member.Shared.Services.XamarinEssentialsWrapper
{
    public class XamarinEssentialsWrapper : IXamarinEssentialsServiceWrapper
    {
        public DevicePlatform GetDevicePlatform() => DeviceInfo.Platform;

        public async Task ComposeSmsAsync(SmsMessage message)
        {
            await Sms.ComposeAsync(message);
        }

        public async Task ComposeEmailAsync(EmailMessage message)
        {
            await Email.ComposeAsync(message);
        }
    }
}
