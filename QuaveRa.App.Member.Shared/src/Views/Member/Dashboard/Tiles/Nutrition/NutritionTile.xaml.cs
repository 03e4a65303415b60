/*
 * Code-behind whose only work is loading the tile's XAML layout.
 */
namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Nutrition
{
    public partial class NutritionTile
    {
        public NutritionTile()
        {
            // Builds the controls declared in the paired XAML file.
            InitializeComponent();
        }
    }
}
