/*
 * Message reads with caching: a global URL message, an upgrade message for an app version string,
 * and a gym's message by id, plus one InvalidateNotificationsAsync call.
 */
using QuaveRa.App.Member.Shared.AppModels.Messages;
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.CachedClients.Contracts
{
    public interface ICachedMessagesClient
    {
        Task<UrlMessage> GetGlobalMessageAsync(
            CancellationToken? cancellationToken = default);

        Task<MessageId> GetAppUpgradeMessageAsync(
            string appVersion, 
            CancellationToken? cancellationToken = default);

        Task<Message> GetGymMessageAsync(
            int gymId, 
            CancellationToken? cancellationToken = default);

        Task InvalidateNotificationsAsync();
    }
}
