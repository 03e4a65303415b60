/*
 * Builds a navigation page whose bar hides its iOS separator line, takes its text color from an
 * app-wide style resource, and copies each added page's background color onto the bar while hiding
 * that page's back button.
 */
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using XamarinNavPage = Xamarin.Forms.NavigationPage;
using Application = Xamarin.Forms.Application;

namespace QuaveRa.App.Member.Shared.Views.Navigation.Page
{
    public class PgNavigationPage : XamarinNavPage
    {
        private const string NavigationBarStyleKey = "NavBarColorStyle";
        
        public PgNavigationPage()
        {
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.NavigationPage.SetHideNavigationBarSeparator(On<Xamarin.Forms.PlatformConfiguration.iOS>(), true);
            
            if (Application.Current.Resources.TryGetValue(
                NavigationBarStyleKey,
                out var barStyle) && barStyle is Style style)
            {
                // A style without a bar-text-color setter yields white; a missing or non-Style
                // resource leaves the default color untouched.
                BarTextColor = (Color?) style.Setters.FirstOrDefault(
                    w => w.Property == BarTextColorProperty)?.Value ?? Color.White;
            }
        }

        protected override void OnChildAdded(Element child)
        {
            // Each added page overwrites the bar color, so the bar takes the color of the latest
            // page added.
            if (child is Xamarin.Forms.Page p)
            {
                // Xamarin BUG - need to manually match these up
                BarBackgroundColor = p.BackgroundColor;
                XamarinNavPage.SetHasBackButton(p, false);
            }
            
            base.OnChildAdded(child);
        }
    }
}
