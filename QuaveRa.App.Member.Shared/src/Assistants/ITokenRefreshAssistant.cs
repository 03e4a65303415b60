/*
 * Wraps async delegates so a token refresh can happen when required; one overload returns a result
 * and the other does not.
 */
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Assistants
{
    public interface ITokenRefreshAssistant
    {
        Task<T> AttemptWithTokenRefreshIfRequired<T>(
            System.Func<Task<T>> func);
        
        Task AttemptWithTokenRefreshIfRequired(
            System.Func<Task> func);
    }
}
