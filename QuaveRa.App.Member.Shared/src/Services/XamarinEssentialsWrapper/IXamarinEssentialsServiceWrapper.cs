/*
 * Puts the Xamarin.Essentials platform lookup and the SMS and email composers behind an interface
 * that callers can replace.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace QuaveRa.App.Member.Shared.Services.XamarinEssentialsWrapper
{
    public interface IXamarinEssentialsServiceWrapper
    {
        DevicePlatform GetDevicePlatform();

        Task ComposeSmsAsync(SmsMessage message);

        Task ComposeEmailAsync(EmailMessage message);
    }
}
