namespace QuaveRa.App.Common.Controls
{
    using System.ComponentModel;
    using Xamarin.Forms;

    /// <summary>
    /// Adds nothing to CollectionView. Being its own type lets styles or renderers target it
    /// without affecting every CollectionView.
    /// </summary>
    [DesignTimeVisible(true)]
    public class PgCollectionView : CollectionView
    {
    }
}
