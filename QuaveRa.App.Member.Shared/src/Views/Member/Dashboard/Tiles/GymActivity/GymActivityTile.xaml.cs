/*
 * Code-behind for a XAML tile view; it only builds its markup.
 */
namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymActivity
{
    public partial class GymActivityTile
    {
        /// <summary>
        /// InitializeComponent must run before any named XAML elements are used.
        /// </summary>
        public GymActivityTile() => InitializeComponent();
    }
}
