namespace QuaveRa.App.Member.Shared.Views
{
    /// <summary>
    /// Marks a view model that drives a content view hosted in a page (e.g. a dashboard tile)
    /// rather than a page of its own.
    /// </summary>
    public interface IContentViewViewModel
    {
    }
}
