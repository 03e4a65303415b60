/*
 * Lower values mean higher priority: High is 0, Medium 100 and Low 200.
 */
namespace QuaveRa.App.Member.Shared.Contracts.Dashboard
{
    public enum TilePriority
    {
        High = 0,
        Medium = 100,
        Low = 200
    }
}
