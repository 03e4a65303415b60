/*
 * Dashboard tile view whose layout comes from compiled XAML; the code-behind only loads that
 * markup.
 */
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Automation.Providers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.ExploreRecipes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExploreRecipesTile : ContentView
    {
        public ExploreRecipesTile()
        {
            // Builds the XAML-declared controls, which exist only after this call returns.
            InitializeComponent();
        }
    }
}
