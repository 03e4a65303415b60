/*
 * Code-behind for a resource dictionary whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Filters.DataTemplate
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterTemplates : ResourceDictionary
    {
        public FilterTemplates()
        {
            // Loads the entries declared in the XAML into this dictionary; without it the
            // dictionary stays empty.
            InitializeComponent();
        }
    }
}
