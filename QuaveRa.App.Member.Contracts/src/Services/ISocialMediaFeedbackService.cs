/*
 * Starts a chat over Facebook, Twitter or WhatsApp, each asynchronously, and reports whether
 * Messenger is installed.
 */
using QuaveRa.App.Member.Contracts.DataTransfer;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Contracts.Services
{
    public interface ISocialMediaFeedbackService
    {
        bool IsMessengerInstalled { get; }

        Task InitiateChatWithQuaveRaViaFacebookAsync();

        Task InitiateChatWithQuaveRaViaTwitterAsync();

        Task InitiateChatWithQuaveRaViaWhatsAppAsync();
    }
}
