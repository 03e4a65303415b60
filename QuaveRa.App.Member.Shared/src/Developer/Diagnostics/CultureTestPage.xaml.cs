/*
 * Page code-behind that adds no behavior beyond loading its XAML-declared layout.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Developer.Diagnostics
{
    public partial class CultureTestPage : PgContentPage
    {
        public CultureTestPage()
        {
            // Builds the controls declared in this page's paired XAML markup.
            InitializeComponent();
        }
    }
}
