/*
 * Code-behind for a XAML-defined view derived from PgGrid, whose constructor only loads the
 * compiled markup.
 */
using QuaveRa.App.Common.Controls;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Exercise.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TrainingPlaybackControlsContentView : PgGrid
    {
        public TrainingPlaybackControlsContentView()
        {
            // Creates the elements declared in the paired XAML file.
            InitializeComponent();
        }
    }
}
