/*
 * Code-behind for a Xamarin.Forms view whose content is defined entirely in its paired XAML.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.DigitalClasses.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class WorkoutTagsView : ContentView
    {
        public WorkoutTagsView()
        {
            // Loads the XAML-declared children; without this call the view shows nothing.
            InitializeComponent();
        }
    }
}
