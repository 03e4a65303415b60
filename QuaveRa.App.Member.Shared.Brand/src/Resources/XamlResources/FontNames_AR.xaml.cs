/*
 * XAML ResourceDictionary code-behind whose constructor fills the dictionary from its markup via
 * InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Brand.Resources.XamlResources
{
    public partial class FontNames_AR : ResourceDictionary
    {
        public FontNames_AR()
        {
            InitializeComponent();
        }
    }
}
