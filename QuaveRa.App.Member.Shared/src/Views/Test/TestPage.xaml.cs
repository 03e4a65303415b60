/*
 * Code-behind for a compiled XAML test page; construction only loads its markup.
 */
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Test
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TestPage
    {
        public TestPage()
        {
            InitializeComponent();
        }
    }
}
