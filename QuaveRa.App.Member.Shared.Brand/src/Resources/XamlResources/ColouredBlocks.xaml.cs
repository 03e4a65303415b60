/*
 * Backs a XAML ResourceDictionary; each new instance runs InitializeComponent to load the entries
 * declared in XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Brand.Resources.XamlResources
{
    public partial class ColouredBlocks : ResourceDictionary
    {
        public ColouredBlocks()
        {
            InitializeComponent();
        }
    }
}
