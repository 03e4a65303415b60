/*
 * Code-behind for a Xamarin.Forms resource dictionary; InitializeComponent loads its XAML-declared
 * resources.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Resources.XamlResources
{
    public partial class Buttons : ResourceDictionary
    {
        public Buttons()
        {
            InitializeComponent();
        }
    }
}
