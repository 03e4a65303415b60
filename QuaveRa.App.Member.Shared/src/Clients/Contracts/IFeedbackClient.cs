/*
 * Sends one FeedbackRequestData to the API with an optional cancellation token and returns no
 * result.
 */
using QuaveRa.Api.Contracts.V2;
using System.Threading;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Clients.Contracts
{
    public interface IFeedbackClient
    {
        Task SubmitMemberFeedbackAsync(FeedbackRequestData feedbackRequest, CancellationToken? cancellationToken = default);
    }
}
