/*
 * Code-behind for a XAML ResourceDictionary whose constructor populates it via InitializeComponent
 * from its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Brand.Resources.XamlResources
{
    public partial class ConfigValues : ResourceDictionary
    {
        public ConfigValues()
        {
            InitializeComponent();
        }
    }
}
