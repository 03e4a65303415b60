/*
 * Sends a text message through a notifier, as an awaitable Task.
 */
namespace QuaveRa.Common.Contracts
{
    using System.Threading.Tasks;

    public interface IDevBotNotifierWrapper
    {
        Task NotifyAsync(string message);
    }
}
