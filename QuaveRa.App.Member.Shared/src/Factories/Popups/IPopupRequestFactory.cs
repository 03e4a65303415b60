/*
 * Declares an asynchronous producer of one popup request.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Factories.Popups
{
    public interface IPopupRequestFactory
    {
        Task<IPopupRequest> GetPopupRequest();
    }
}
