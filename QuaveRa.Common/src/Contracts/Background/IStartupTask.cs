/*
 * Contract for a startup job that is run once and has no stop method.
 */
namespace QuaveRa.Common.Contracts.Background
{
    public interface IStartupTask
    {
        void Run();
    }
}
