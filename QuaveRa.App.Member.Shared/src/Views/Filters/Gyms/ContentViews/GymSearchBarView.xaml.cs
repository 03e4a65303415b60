/*
 * Code-behind for a reusable Xamarin.Forms view whose layout comes from its paired XAML.
 */
using System.ComponentModel;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Filters.Gyms.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class GymSearchBarView : ContentView
    {
        public GymSearchBarView()
        {
            // Builds the XAML-declared elements; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
