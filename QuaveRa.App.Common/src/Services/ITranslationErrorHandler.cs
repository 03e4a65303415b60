/*
 * Contract handling a translation error description, synchronously or asynchronously, and
 * returning an ErrorResult.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Common.Services
{
    public interface ITranslationErrorHandler
    {
        Task<ErrorResult> HandleErrorAsync(string description);

        ErrorResult HandleError(string description);
    }
}
