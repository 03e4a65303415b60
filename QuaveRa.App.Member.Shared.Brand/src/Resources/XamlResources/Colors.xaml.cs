/*
 * Code-behind for a XAML ResourceDictionary; the constructor's InitializeComponent call populates
 * entries from the markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Brand.Resources.XamlResources
{
    public partial class Colors : ResourceDictionary
    {
        public Colors()
        {
            InitializeComponent();
        }
    }
}
