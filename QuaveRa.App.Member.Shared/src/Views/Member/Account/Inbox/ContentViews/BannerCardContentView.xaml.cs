/*
 * Code-behind for a XAML-compiled content view whose constructor only calls InitializeComponent,
 * which builds the controls declared in its matching XAML.
 */
using System.ComponentModel;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.Models.Messaging;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.Inbox.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [DesignTimeVisible(true)]
    public partial class BannerCardContentView : ContentView
    {
        public BannerCardContentView()
        {
            InitializeComponent();
        }
    }
}
