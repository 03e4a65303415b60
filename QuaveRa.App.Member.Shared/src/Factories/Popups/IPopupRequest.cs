namespace QuaveRa.App.Member.Shared.Factories.Popups
{
    /// <summary>
    /// What a popup rule asks the dashboard to show: a page to open or a task to run.
    /// </summary>
    public interface IPopupRequest
    {
    }
}
