using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Brand.Resources.XamlResources
{
    [XamlFilePath("Resources/XamlResources/Dividers.xaml")]
    public partial class Dividers : ResourceDictionary
    {
        public Dividers()
        {
            // Loads the entries from Dividers.xaml; an uncalled initializer leaves the dictionary
            // empty.
            InitializeComponent();
        }
    }
}
