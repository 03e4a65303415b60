using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.Inbox.ContentViews
{
    /// <summary>
    /// Inbox card for a classic content card: a small image beside the title and text.
    /// </summary>
    public partial class ClassicCardContentView : ContentView
    {
        public ClassicCardContentView()
        {
            InitializeComponent();
        }
    }
}
