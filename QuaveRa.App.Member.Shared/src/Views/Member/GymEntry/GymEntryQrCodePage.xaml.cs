/*
 * Code-behind that only loads this page's XAML layout, which is compiled ahead of time.
 */
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.GymEntry
{
    [XamlCompilation(XamlCompilationOptions.Compile)]    
    public partial class GymEntryQrCodePage
    {
        public GymEntryQrCodePage()
        {
            // Skipping this call would leave the controls declared in the markup unbuilt.
            InitializeComponent();
        }
    }
}
