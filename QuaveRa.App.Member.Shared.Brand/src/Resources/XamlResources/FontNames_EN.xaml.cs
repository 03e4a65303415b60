/*
 * Backs a XAML ResourceDictionary; InitializeComponent in the constructor loads the entries
 * declared in its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Brand.Resources.XamlResources
{
    public partial class FontNames_EN : ResourceDictionary
    {
        public FontNames_EN()
        {
            InitializeComponent();
        }
    }
}
