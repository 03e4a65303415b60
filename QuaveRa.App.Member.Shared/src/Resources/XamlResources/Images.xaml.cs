/*
 * Xamarin.Forms resource dictionary whose constructor loads the entries declared in its paired
 * XAML.
 */
namespace QuaveRa.App.Member.Shared.Resources.XamlResources
{
    public partial class Images : global::Xamarin.Forms.ResourceDictionary
    {
        public Images()
        {
            this.InitializeComponent();
        }
    }
}
