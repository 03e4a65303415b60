/*
 * A Xamarin.Forms content view whose layout is defined entirely in its paired XAML markup.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Guest
{
    [DesignTimeVisible(true)]
    public partial class GuestTile : ContentView
    {
        public GuestTile()
        {
            // Builds the children declared in XAML; without this call the view shows nothing.
            this.InitializeComponent();
        }
    }
}
