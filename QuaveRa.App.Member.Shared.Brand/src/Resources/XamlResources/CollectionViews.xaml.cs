/*
 * Backs a XAML ResourceDictionary; constructing it runs InitializeComponent, filling the
 * dictionary from its XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Brand.Resources.XamlResources
{
    public partial class CollectionViews : ResourceDictionary
    {
        public CollectionViews()
        {
            InitializeComponent();
        }
    }
}
