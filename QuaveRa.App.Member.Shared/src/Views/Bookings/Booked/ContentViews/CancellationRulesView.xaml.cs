/*
 * Code-behind for a Xamarin.Forms content view whose XAML layout is compiled at build time and
 * shown in designers.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Booked.ContentViews
{
    [DesignTimeVisible(true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CancellationRulesView : ContentView
    {
        public CancellationRulesView()
        {
            // Builds the view from its XAML; named XAML elements stay null until this runs.
            InitializeComponent();
        }
    }
}
