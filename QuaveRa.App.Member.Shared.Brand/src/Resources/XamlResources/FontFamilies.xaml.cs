/*
 * Code-behind for a XAML ResourceDictionary; constructing it runs InitializeComponent to populate
 * entries from markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Brand.Resources.XamlResources
{
    public partial class FontFamilies : ResourceDictionary
    {
        public FontFamilies()
        {
            InitializeComponent();
        }
    }
}
