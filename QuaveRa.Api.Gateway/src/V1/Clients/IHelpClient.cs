namespace QuaveRa.Api.Gateway.V1.Clients
{
    using System.Threading;
    using System.Threading.Tasks;
    using QuaveRa.Api.Contracts.V1;

    /// <summary>
    /// The live chat link and its opening hours.
    /// </summary>
    public interface IHelpClient
    {
        Task<LiveChatData> GetLiveChatAsync();

        Task<LiveChatData> GetLiveChatAsync(CancellationToken cancellationToken);
    }
}
