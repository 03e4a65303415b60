namespace QuaveRa.App.Member.Shared.Views.Filters.ContentViews
{
    /// <summary>
    /// The selectable filter row of FilterSelectionView (same XAML and properties), under the name
    /// the collection view templates use.
    /// </summary>
    public class FilterSelectionCollectionViewItemView : FilterSelectionView
    {
    }
}
