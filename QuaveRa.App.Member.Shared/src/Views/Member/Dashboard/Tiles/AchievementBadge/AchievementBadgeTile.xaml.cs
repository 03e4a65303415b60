/*
 * Xamarin.Forms content view whose layout comes from its paired XAML.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.AchievementBadge
{
    [DesignTimeVisible(true)]
    public partial class AchievementBadgeTile : ContentView
    {
        /// <summary>
        /// Loads the XAML-defined content; without this call the view stays empty.
        /// </summary>
        public AchievementBadgeTile() => InitializeComponent();
    }
}
