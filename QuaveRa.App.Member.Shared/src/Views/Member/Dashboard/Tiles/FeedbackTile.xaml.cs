/*
 * Code-behind whose constructor builds the layout compiled from its XAML.
 */
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FeedbackTile
    {
        public FeedbackTile()
        {
            // Named XAML elements stay null until this call returns.
            InitializeComponent();
        }
    }
}
