/*
 * Code-behind for the BrazeExtra2Tile view; its constructor only loads the XAML layout.
 */
namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Braze
{
    public partial class BrazeExtra2Tile
    {
        public BrazeExtra2Tile() => InitializeComponent();
    }
}
