/*
 * Code-behind for a content view whose XAML is compiled at build time and loaded on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.GymMembership.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PremiumUpgradeBannerContentView : ContentView
    {
        /// <summary>
        /// InitializeComponent builds the XAML-declared children; skipping it leaves the view
        /// empty.
        /// </summary>
        public PremiumUpgradeBannerContentView() => InitializeComponent();
    }
}
