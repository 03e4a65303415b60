/*
 * Wraps async delegates so that each call is tracked under ApiName and a tracking key.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Assistants
{
    public interface ITrackingAssistant
    {
        string ApiName { get; set; }
        Task<T> Track<T>(
            System.Func<Task<T>> function,
            [CallerMemberName]string trackingKey = null,
            bool reportNullIfTaskCancelled = false);
        Task Track(
            System.Func<Task> function,
            [CallerMemberName]string trackingKey = null);
    }
}
