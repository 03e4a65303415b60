/*
 * Contract for a background job that can be started and later stopped.
 */
namespace QuaveRa.Common.Contracts.Background
{
    public interface IBackgroundTask
    {
        void Run();
        
        void Stop();
    }
}
