/*
 * Code-behind for a Xamarin.Forms content view whose layout is compiled from XAML at build time.
 */
using System.ComponentModel;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [DesignTimeVisible(true)]
    public partial class DetailedMenuItemContentView : ContentView
    {
        public DetailedMenuItemContentView()
        {
            // Builds the view from its XAML markup, so XAML-named elements are only usable after
            // this call.
            InitializeComponent();
        }
    }
}
