/*
 * Code-behind for a stack layout whose content is declared in XAML and compiled at build time.
 */
using Xamarin.Forms.Xaml;
using QuaveRa.App.Common.Controls;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.Tiles.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PreliminaryStreakView : PgStackLayout
    {
        public PreliminaryStreakView()
        {
            // Builds the child views from the paired XAML; without this call the layout shows
            // nothing.
            InitializeComponent();
        }
    }
}
