/*
 * Code-behind for a Xamarin.Forms page whose layout comes from its paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Filters.IndividualWorkouts
{
    public partial class IndividualWorkoutsFilterPage
    {
        public IndividualWorkoutsFilterPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this call.
            InitializeComponent();
        }
    }
}
