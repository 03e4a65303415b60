using System.Threading.Tasks;

namespace QuaveRa.App.Member.Contracts.DashboardTiles
{
    /// <summary>
    /// Allows us to create a rule stating what the <see cref="TileDetails"/> we can add to the home screen.
    /// </summary>
    public interface ITileVisibilityRule
    {
        /// <summary>
        /// Gets the details of the tile this rule is associated with.
        /// </summary>
        TileDetails Details { get; }

        /// <summary>
        /// Executes the rule against the given properties to see if we should add the UI element to the home screen.
        /// We use the parameter object for settings to get around the fixed limit of 3 parameters set in the source tools (Sonar).
        /// </summary>
        /// <param name="settings">the property bag for decisions such as currentMember.</param>
        /// <returns>the details of the tile if this rule matches, or null if not.</returns>
        Task<TileDetails> Run(TileVisibilitySettings settings);

        /// <summary>
        /// Gets a value indicating the priority of the current tile, where 0 is the highest priority.
        /// </summary>
        TilePriority Priority { get; }
    }
}
