/*
 * Backs a Xamarin.Forms content view whose visual layout is defined in its paired XAML.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class BadgeMenuItemContentView : ContentView
    {
        public BadgeMenuItemContentView()
		{
			// Loads the XAML-defined children; without this call the view has no content.
			InitializeComponent ();
		}
    }
}
