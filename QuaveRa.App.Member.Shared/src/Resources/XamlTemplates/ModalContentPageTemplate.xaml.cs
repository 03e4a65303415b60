/*
 * Backs a Xamarin.Forms resource dictionary whose entries are defined in its paired XAML.
 */
namespace QuaveRa.App.Member.Shared.Resources.XamlTemplates
{
    public partial class ModalContentPageTemplate : Xamarin.Forms.ResourceDictionary
    {
        public ModalContentPageTemplate()
        {
            // Loads the XAML-defined resources; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
