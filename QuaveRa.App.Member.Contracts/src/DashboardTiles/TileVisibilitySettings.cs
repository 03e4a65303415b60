using QuaveRa.Api.Contracts;

namespace QuaveRa.App.Member.Contracts.DashboardTiles
{
    /// <summary>
    /// Holds useful items to allow the rules to decide if they are valid and should be added or not.
    /// </summary>
    public class TileVisibilitySettings
    {
        /// <summary>
        /// Gets or sets the current active member.
        /// </summary>
        public MemberData Member { get; set; }
    }
}
