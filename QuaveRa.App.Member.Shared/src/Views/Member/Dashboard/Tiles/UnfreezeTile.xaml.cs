/*
 * A Xamarin.Forms ContentView whose content comes entirely from its paired XAML markup.
 */
namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles {
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class UnfreezeTile : ContentView {
		public UnfreezeTile() {
			// Builds the XAML-defined elements before anything touches them.
			InitializeComponent();
		}
	}
}
