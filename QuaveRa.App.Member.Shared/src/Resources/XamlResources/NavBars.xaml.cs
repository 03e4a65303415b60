/*
 * Code-behind that loads a XAML resource dictionary on construction.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Resources.XamlResources
{
    public partial class NavBars : ResourceDictionary
    {
        public NavBars()
        {
            // Loads the paired XAML markup, populating this dictionary's resources.
            InitializeComponent();
        }
    }
}
