namespace QuaveRa.App.Member.Shared.Services.ActivityFilters
{
    /// <summary>
    /// Keeps the gym filter of the gym slot search.
    /// </summary>
    public interface IGymSlotsFilterService : IGymFilterService
    {
    }
}
