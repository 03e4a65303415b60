/*
 * Code-behind for a Xamarin.Forms content view whose layout is defined entirely in its XAML
 * markup.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class LogOutMenuItemContentView : ContentView
    {
        public LogOutMenuItemContentView()
        {
            // Loads the XAML-declared elements; without this call the view has no content.
            InitializeComponent();
        }
    }
}
