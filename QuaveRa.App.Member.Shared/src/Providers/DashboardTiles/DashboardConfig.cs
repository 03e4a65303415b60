/*
 * Holds the tile order that DashboardConfigProvider deserializes from a JSON resource.
 */
namespace QuaveRa.App.Member.Shared.Providers.DashboardTiles
{
    public class DashboardConfig
    {
        public TileOrder TileOrder { get; set; }
    }
}
