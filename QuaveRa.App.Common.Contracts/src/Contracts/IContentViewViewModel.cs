namespace QuaveRa.App.Common.Contracts.Contracts
{
    /// <summary>
    /// Marks the view model of a content view hosted inside a page, such as a dashboard tile;
    /// such view models are registered per view and held by the tile's TileDetails.
    /// </summary>
    public interface IContentViewViewModel
    {
    }
}
