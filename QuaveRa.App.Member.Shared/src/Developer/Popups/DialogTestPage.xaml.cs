/*
 * Code-behind for a developer test page; the constructor builds its XAML-defined layout.
 */
using QuaveRa.App.Member.Shared.Views.ContentViews;

namespace QuaveRa.App.Member.Shared.Developer.Popups
{
    public partial class DialogTestPage : PgContentPage
    {
        public DialogTestPage()
        {
            InitializeComponent();
        }
    }
}
