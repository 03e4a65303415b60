/*
 * Base contract for filter services. Every operation returns the service itself, so calls chain.
 */
namespace QuaveRa.App.Member.Shared.Services.Filters
{
    public interface IFilterService
    {
        IFilterService Clear();

        IFilterService Reset();

        IFilterService Backup();

        IFilterService Restore();

        IFilterService Push();
    }
}
