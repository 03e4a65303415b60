/*
 * Declares mapping a sub-tab name to its path string.
 */
namespace QuaveRa.App.Member.Shared.Helpers.Navigation
{
    public interface ISubTabPathHelper
    {
        string GetSubTabPath(string subTabName);
    }
}
