using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.Feedback
{
    /// <summary>
    /// Opens a chat with QuaveRa through Facebook, Twitter or WhatsApp.
    /// </summary>
    public interface ISocialMediaFeedbackService
    {
        /// <summary>
        /// Check this before starting a Facebook chat.
        /// </summary>
        bool IsMessengerInstalled { get; }

        Task InitiateChatWithQuaveRaViaFacebookAsync();

        Task InitiateChatWithQuaveRaViaTwitterAsync();

        Task InitiateChatWithQuaveRaViaWhatsAppAsync();
    }
}
