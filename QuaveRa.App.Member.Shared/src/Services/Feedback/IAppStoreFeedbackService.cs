/*
 * Logs app sessions and shows app-store feedback, returning a bool from the show request.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Services.Feedback
{
    public interface IAppStoreFeedbackService
    {
        Task<bool> ShowAppStoreFeedback();

        Task LogAppSession();
    }
}
