/*
 * Backs a XAML ResourceDictionary, loading its markup-declared entries through InitializeComponent
 * when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Brand.Resources.XamlResources
{
    public partial class Editors : ResourceDictionary
    {
        public Editors()
        {
            InitializeComponent();
        }
    }
}
