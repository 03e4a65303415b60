/*
 * Partial view class whose constructor only loads its companion XAML markup.
 */
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.IndividualWorkouts.ContentViews;

public partial class IndividualWorkoutShimmerView
{
    public IndividualWorkoutShimmerView()
    {
        // Named XAML elements stay unset until this generated call runs.
        InitializeComponent();
    }
}
