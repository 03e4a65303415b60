/*
 * Declares the dashboard config and a lookup of the parent tab for a tile position.
 */
using QuaveRa.App.Member.Shared.Enums;

namespace QuaveRa.App.Member.Shared.Providers.DashboardTiles
{
    public interface IDashboardConfigProvider
    {
        DashboardConfig Config { get; }

        DashboardTabs GetParentTabOfTile(int position);
    }
}
