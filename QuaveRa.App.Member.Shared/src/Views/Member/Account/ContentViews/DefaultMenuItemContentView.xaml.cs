/*
 * Content view for a menu item, with its layout in companion XAML that the constructor loads.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class DefaultMenuItemContentView : ContentView
    {
        public DefaultMenuItemContentView()
        {
            // Builds the XAML-declared children; without this call the view renders empty.
            InitializeComponent();
        }
    }
}
