/*
 * Code-behind for a dashboard tile view; its constructor just builds the layout declared in the
 * matching XAML through InitializeComponent.
 */
using System.ComponentModel;
using QuaveRa.App.Member.Shared.MarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using QuaveRa.App.Member.Automation.Providers;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.RestartDirectDebit
{
    [DesignTimeVisible(true)]
	public partial class RestartDirectDebitTile : ContentView
    {
		public RestartDirectDebitTile ()
		{
			InitializeComponent ();
		}
	}
}
