/*
 * Fetches live chat data from a single customer API v1 help route, with the base URL and the
 * headers added by V1ClientBase before sending.
 */
namespace QuaveRa.Api.Gateway.V1.Clients
{
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using QuaveRa.Api.Contracts.Interfaces;
    using QuaveRa.Api.Contracts.V1;
    using QuaveRa.Api.Gateway.Clients;
    using IRequestPreprocessor = QuaveRa.Common.Contracts.Clients.IRequestPreprocessor;

    public class HelpClient : V1ClientBase, IHelpClient
    {
        public HelpClient(IHttpClientProvider httpClientProvider, IRequestPreprocessor requestPreprocessor, IResponseProcessor responseProcessor, IBaseUriProvider baseUriProvider)
            : base(httpClientProvider, requestPreprocessor, responseProcessor, baseUriProvider)
        {
        }

        public Task<LiveChatData> GetLiveChatAsync()
            => GetLiveChatAsync(CancellationToken.None);

        /// <summary>
        /// A GET with no query and no body. The overload without a token cannot be cancelled.
        /// </summary>
        public Task<LiveChatData> GetLiveChatAsync(CancellationToken cancellationToken)
            => SendAsync<LiveChatData>(HttpMethod.Get, "api/v1/help/livechat", null, cancellationToken);
    }
}
