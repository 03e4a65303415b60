/*
 * Code-behind for a Xamarin.Forms content view whose entire content is defined in its paired XAML.
 */
using System.ComponentModel;
using QuaveRa.App.Member.Shared.Views.Sessions.Overview;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Sessions.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class NoDataMessageView : ContentView
    {
        public NoDataMessageView()
        {
            // Loads and builds the elements declared in the XAML; without this call the view shows
            // nothing.
            InitializeComponent();
        }
    }

}
