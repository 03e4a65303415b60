/*
 * How a tab was shown; None is value zero and so the default.
 */
namespace QuaveRa.App.Member.Shared.Views.ContentViews.TabControl
{
    public enum TabState
    {
        None,
        NavigatedTo,
        Reactivated
    }
}
