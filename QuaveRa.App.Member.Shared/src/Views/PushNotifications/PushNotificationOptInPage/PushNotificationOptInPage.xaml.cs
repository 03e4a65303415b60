/*
 * Code-behind for a Xamarin.Forms page that adds no behaviour; its content comes entirely from the
 * paired XAML, compiled at build time.
 */
using QuaveRa.App.Member.Shared.Views.PushNotifications.PushNotificationOptInPage;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.PushNotifications.PushNotificationOptInPage
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PushNotificationOptInPage : ContentPage
	{
		public PushNotificationOptInPage ()
		{
			// Builds the controls declared in XAML; none exist until this call returns.
			InitializeComponent ();
		}
	}
}
