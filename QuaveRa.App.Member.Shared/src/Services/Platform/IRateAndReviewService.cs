/*
 * Asynchronously prompts the user to rate the app.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.Platform
{
    public interface IRateAndReviewService
    {
        Task PromptReviewAsync();
    }
}
