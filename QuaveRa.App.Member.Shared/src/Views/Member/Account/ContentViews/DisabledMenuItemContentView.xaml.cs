/*
 * Xamarin.Forms content view whose visuals are defined in paired XAML markup loaded by the
 * constructor.
 */
using System.ComponentModel;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class DisabledMenuItemContentView : Xamarin.Forms.ContentView
    {
        public DisabledMenuItemContentView()
        {
            // Builds the elements declared in the XAML; they are unavailable until this call runs.
            InitializeComponent();
        }
    }
}
