/*
 * Sends a feedback message asynchronously, tagged with a category and a rating from the API
 * contract types.
 */
using QuaveRa.Api.Contracts.V2;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.Feedback
{
    public interface IFeedbackService
    {
        Task SendFeedbackAsync(FeedbackCategory category, FeedbackRating rating, string message);
    }
}
