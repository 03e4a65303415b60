namespace QuaveRa.App.Member.Shared.Views
{
    /// <summary>
    /// Marks the view model of a page that is shown as a popup over the current page (gym of
    /// interest choice, training plan settings).
    /// </summary>
    public interface IPopupViewModel
    {
    }
}
