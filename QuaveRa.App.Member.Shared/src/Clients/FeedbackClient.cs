/*
 * Runs the single feedback submission through the tracking assistant, which the constructor labels
 * with the API name once, and always gives the gateway call a real cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.Api.Gateway.V2.Clients;
using QuaveRa.App.Member.Shared.Assistants;
using QuaveRa.App.Member.Shared.Clients.Contracts;

namespace QuaveRa.App.Member.Shared.Clients
{
    /// <summary>
    /// Sends member feedback through the feedback gateway client; nothing is cached.
    /// </summary>
    public sealed class FeedbackClient : IFeedbackClient
    {
        private const string ApiName = "CAPI";

        private readonly IFeedbackV2Client _feedbackV2Client;
        private readonly ITrackingAssistant _trackingAssistant;

        public FeedbackClient(IFeedbackV2Client feedbackV2Client, ITrackingAssistant trackingAssistant)
        {
            _feedbackV2Client = feedbackV2Client;
            _trackingAssistant = trackingAssistant;
            // This is set before any call, so each call tracked through this assistant instance
            // carries the "CAPI" label.
            _trackingAssistant.ApiName = ApiName;
        }

        public Task SubmitMemberFeedbackAsync(FeedbackRequestData feedbackRequest, CancellationToken? cancellationToken = default)
        {
            // A null token becomes CancellationToken.None. The method name is the label the call
            // is tracked under.
            return _trackingAssistant.Track(async () => await _feedbackV2Client.SubmitMemberFeedbackAsync(feedbackRequest, cancellationToken ?? CancellationToken.None),
                nameof(SubmitMemberFeedbackAsync));
        }
    }
}
