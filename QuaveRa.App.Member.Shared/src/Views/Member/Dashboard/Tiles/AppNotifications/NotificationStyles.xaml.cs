/*
 * A XAML-compiled resource dictionary whose entries come from its paired markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.AppNotifications
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationStyles : ResourceDictionary
    {

        public NotificationStyles()
        {
            // Without this call the dictionary stays empty.
            InitializeComponent();
        }

    }
}
