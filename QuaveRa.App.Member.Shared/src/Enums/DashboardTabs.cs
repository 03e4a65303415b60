/*
 * Dashboard tabs, implicitly numbered 0 (YourGym) to 2 (YourHealth).
 */
namespace QuaveRa.App.Member.Shared.Enums
{
    public enum DashboardTabs
    {
        YourGym,
        You,
        YourHealth
    }
}
