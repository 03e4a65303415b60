/*
 * Sends feedback asynchronously as a category, an integer rating and a free-text message.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Contracts.Services
{
    public interface IFeedbackService
    {
        Task SendFeedbackAsync(string category, int rating, string message);
    }
}
