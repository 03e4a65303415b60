namespace QuaveRa.App.Member.Contracts.DashboardTiles
{
    /// <summary>
    /// Describes how important a tile is, where lower values are more important.
    /// </summary>
    public enum TilePriority
    {
        /// <summary>
        /// Gaps of 100 leave room for priorities in between, cast from int.
        /// </summary>
        High = 0,

        Medium = 100,

        Low = 200
    }
}
