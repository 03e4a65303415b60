namespace QuaveRa.App.Member.Shared.Services.ActivityFilters
{
    /// <summary>
    /// Keeps the searches a member saved as favourites.
    /// </summary>
    public interface IFavoriteFilterService : ISavedFilterService
    {
    }
}
