/*
 * Supplies the fake HTTP layer that the gateway tests share. RecordingHandler keeps every outgoing
 * request, with its body read as text, and answers with one fixed status and optional JSON body.
 * Plumbing implements both the customer-API and the training-API sets of provider interfaces, so
 * one instance can feed any client and preprocessor. It returns fixed token, culture, brand and
 * base URI values, and one HttpClient built over the handler. Online is the only value a test can
 * change.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.Tests.Gateways
{
    /// <summary>
    /// Records each request (with its body) and answers with a fixed status and JSON body.
    /// </summary>
    internal sealed class RecordingHandler : HttpMessageHandler
    {
        private readonly HttpStatusCode _status;
        private readonly string _body;

        /// <summary>
        /// A null body gives a response with no content, which the 204 test relies on.
        /// </summary>
        public RecordingHandler(HttpStatusCode status, string body = null)
        {
            _status = status;
            _body = body;
        }

        public List<HttpRequestMessage> Requests { get; } = new List<HttpRequestMessage>();
        /// <summary>
        /// Bodies matches Requests index for index, because every request adds exactly one entry to
        /// each list.
        /// </summary>
        public List<string> Bodies { get; } = new List<string>();

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Requests.Add(request);
            // The content is read while the request is still live. Requests without content, such
            // as GETs, add null so the two lists stay aligned.
            Bodies.Add(request.Content == null ? null : await request.Content.ReadAsStringAsync());
            // Setting RequestMessage lets response processors reach the request from the response.
            var response = new HttpResponseMessage(_status) { RequestMessage = request };
            if (_body != null)
            {
                // Every body is labelled application/json, including plain-text bodies such as the
                // v1 culture echo.
                response.Content = new StringContent(_body, System.Text.Encoding.UTF8, "application/json");
            }
            return response;
        }
    }

    internal sealed class Plumbing :
        QuaveRa.Api.Contracts.Interfaces.IHttpClientProvider,
        QuaveRa.Training.Api.Contracts.IHttpClientProvider,
        QuaveRa.Api.Contracts.Interfaces.IAuthTokenProvider,
        QuaveRa.Training.Api.Contracts.IAuthTokenProvider,
        QuaveRa.Api.Contracts.Interfaces.IConnectionService,
        QuaveRa.Training.Api.Contracts.IConnectionService,
        QuaveRa.Api.Contracts.Interfaces.ICultureProvider,
        QuaveRa.Training.Api.Contracts.Contracts.ICultureProvider,
        QuaveRa.Api.Contracts.Interfaces.IBrandHeaderProvider,
        QuaveRa.Training.Api.Contracts.Contracts.IBrandHeaderProvider,
        QuaveRa.Api.Contracts.Interfaces.IBaseUriProvider,
        QuaveRa.Training.Api.Gateway.Clients.IBaseTrainingUriProvider
    {
        private readonly HttpClient _client;

        public Plumbing(HttpMessageHandler handler)
        {
            // One HttpClient per Plumbing: every GetHttpClient call returns this instance, so all
            // traffic goes through the given handler.
            _client = new HttpClient(handler);
        }

        /// <summary>
        /// Read by InternetAccessAvailable; setting it to false makes the clients report no
        /// connection.
        /// </summary>
        public bool Online { get; set; } = true;

        public HttpClient GetHttpClient() => _client;
        public Task<string> GetAuthTokenAsync() => Task.FromResult("token-1");
        public bool InternetAccessAvailable() => Online;
        public Task<string> GetCurrentCultureNameAsync() => Task.FromResult("en-GB");
        public Task<string> GetBrandHeaderAsync() => Task.FromResult("pguk");
        public Uri GetBaseUri() => new Uri("http://127.0.0.1:5999/");
    }
}
