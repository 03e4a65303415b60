/*
 * Code-behind for a content view whose layout is declared entirely in XAML, compiled at build
 * time.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Achievements.Badges.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [DesignTimeVisible(true)]
    public partial class AchievementBadgesSubTabView : ContentView
    {
        public AchievementBadgesSubTabView()
        {
            // Builds the XAML-declared elements; anything named in the XAML stays null until this
            // call runs.
            InitializeComponent();
        }
    }
}
