namespace QuaveRa.App.Member.Shared.Services.ActivityFilters
{
    /// <summary>
    /// Keeps the searches a member ran recently.
    /// </summary>
    public interface IRecentSavedFilterService : ISavedFilterService
    {
    }
}
