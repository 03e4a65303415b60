/*
 * Backs a XAML ResourceDictionary whose constructor runs InitializeComponent, filling it with
 * entries declared in XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Brand.Resources.XamlResources
{
    public partial class ListViews : ResourceDictionary
    {
        public ListViews()
        {
            InitializeComponent();
        }
    }
}
