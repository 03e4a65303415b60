/*
 * Code-behind for a streak modals test page; its constructor only loads the XAML layout, which is
 * compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Achievements.Streaks.TestPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StreaksModalsTestPage : QuaveRa.App.Member.Shared.Views.ContentViews.PgContentPage
    {
        public StreaksModalsTestPage()
        {
            this.InitializeComponent();
        }
    }
}
