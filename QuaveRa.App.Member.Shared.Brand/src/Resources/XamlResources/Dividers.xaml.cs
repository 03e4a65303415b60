/*
 * XAML ResourceDictionary code-behind; the constructor calls InitializeComponent so the markup's
 * entries become dictionary contents.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Brand.Resources.XamlResources
{
    public partial class Dividers : ResourceDictionary
    {
        public Dividers()
        {
            InitializeComponent();
        }
    }
}
