namespace QuaveRa.App.Member.Shared.Services.ActivityFilters
{
    /// <summary>
    /// Keeps the filters applied to the class search now.
    /// </summary>
    public interface IActiveFilterService : ISavedFilterService
    {
    }
}
