/*
 * Posts the member's feedback to one customer API v2 route and returns the action result. The
 * request object is the body handed to SendAsync, so how it is written out is left to SendAsync.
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
    /// Sends the member's feedback.
    /// </summary>
    public class FeedbackV2Client : V2ClientBase, IFeedbackV2Client
    {
        public FeedbackV2Client(IHttpClientProvider httpClientProvider, IRequestPreprocessorV2 requestPreprocessor, IResponseProcessorV2 responseProcessor)
            : base(httpClientProvider, requestPreprocessor, responseProcessor)
        {
        }

        public Task<SubmitFeedbackActionResult> SubmitMemberFeedbackAsync(FeedbackRequestData feedbackRequest)
            => SubmitMemberFeedbackAsync(feedbackRequest, CancellationToken.None);

        /// <summary>
        /// Unlike most v2 calls, the input here travels as the body, not as query pairs.
        /// </summary>
        public Task<SubmitFeedbackActionResult> SubmitMemberFeedbackAsync(FeedbackRequestData feedbackRequest, CancellationToken cancellationToken)
            => SendAsync<SubmitFeedbackActionResult>(HttpMethod.Post, "api/v2/feedback", feedbackRequest, cancellationToken);
    }
}
