/*
 * Fetches three kinds of message from customer API v2 routes: a global one, one tied to an app
 * version and one for a gym. Each is a GET with a null body and its inputs in the query, sent
 * through SendAsync with the injected v2 preprocessor and response processor. The overloads
 * without a token pass CancellationToken.None.
 */
namespace QuaveRa.Api.Gateway.V2.Clients
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using QuaveRa.Api.Contracts.Interfaces;
    using QuaveRa.Api.Contracts.V2;

    /// <summary>
    /// Global, app-upgrade and gym messages; a 204 means there is no message.
    /// </summary>
    public class MessagesV2Client : V2ClientBase, IMessagesV2Client
    {
        public MessagesV2Client(IHttpClientProvider httpClientProvider, IRequestPreprocessorV2 requestPreprocessor, IResponseProcessorV2 responseProcessor)
            : base(httpClientProvider, requestPreprocessor, responseProcessor)
        {
        }

        public Task<UrlMessageData> GetGlobalMessageAsync()
            => GetGlobalMessageAsync(CancellationToken.None);

        public Task<UrlMessageData> GetGlobalMessageAsync(CancellationToken cancellationToken)
            => SendAsync<UrlMessageData>(HttpMethod.Get, "api/v2/messages/global", null, cancellationToken);

        public Task<MessageIdData> GetAppUpgradeMessageAsync(string appVersion)
            => GetAppUpgradeMessageAsync(appVersion, CancellationToken.None);

        /// <summary>
        /// appVersion is a string sent as a query pair, and the result is a MessageIdData. The
        /// global and gym reads return UrlMessageData and MessageData instead.
        /// </summary>
        public Task<MessageIdData> GetAppUpgradeMessageAsync(string appVersion, CancellationToken cancellationToken)
            => SendAsync<MessageIdData>(HttpMethod.Get, WithQuery("api/v2/messages/appUpgrade", ("appVersion", appVersion)), null, cancellationToken);

        public Task<MessageData> GetGymMessageAsync(int gymId)
            => GetGymMessageAsync(gymId, CancellationToken.None);

        public Task<MessageData> GetGymMessageAsync(int gymId, CancellationToken cancellationToken)
            => SendAsync<MessageData>(HttpMethod.Get, WithQuery("api/v2/messages/gym", ("gymId", gymId)), null, cancellationToken);
    }
}
