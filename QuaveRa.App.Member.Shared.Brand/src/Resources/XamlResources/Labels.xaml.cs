/*
 * XAML ResourceDictionary code-behind; each constructed instance calls InitializeComponent to load
 * its markup entries.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Brand.Resources.XamlResources
{
    public partial class Labels : ResourceDictionary
    {
        public Labels()
        {
            InitializeComponent();
        }
    }
}
