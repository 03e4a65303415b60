namespace QuaveRa.App.Member.Shared.Cache.New
{
    /// <summary>
    /// Memory cache keys of the session history lists built by the workout session service; the
    /// keys are the names of these members (nameof).
    /// </summary>
    public enum HistoryCacheNames
    {
        GetAllSessionsDuringHistoryWeekRange
    }
}
