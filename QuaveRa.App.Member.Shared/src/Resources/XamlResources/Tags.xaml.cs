/*
 * Code-behind for a XAML resource dictionary that is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Resources.XamlResources
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Tags : ResourceDictionary
	{
		public Tags()
		{
			// Loads the entries declared in the XAML into this dictionary.
			InitializeComponent();
		}
	}
}
