/*
 * Builds a Prism navigation page whose bar colors come from the app-wide "NavBarColorStyle" style
 * resource, and which hides the back button on every page added as a child.
 */
using System.Linq;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Navigation.Page
{
    public class PgTabNavigationPage : NavigationPage, Prism.Navigation.INavigationPageOptions
    {
        const string NavigationBarStyleKey = "NavBarColorStyle";

        /// <summary>
        /// False tells Prism to keep the existing page stack when navigating.
        /// </summary>
        public bool ClearNavigationStackOnNavigation => false;

        public PgTabNavigationPage(Xamarin.Forms.Page root) : base(root)
        {
            // If the resource is missing or not a Style, the bar keeps NavigationPage's default
            // colors.
            if (Application.Current.Resources.TryGetValue(NavigationBarStyleKey, out var style) && style is Style navBarStyle)
            {

                // A style without a matching setter gives null here, so the bar falls back to
                // black, and the text to white below.
                BarBackgroundColor = (Color?)navBarStyle.Setters.FirstOrDefault(w => w.Property == BarBackgroundColorProperty)?.Value ?? Color.Black;
                BarTextColor = (Color?)navBarStyle.Setters.FirstOrDefault(w => w.Property == BarTextColorProperty)?.Value ?? Color.White;
            }
        }

        protected override void OnChildAdded(Element child)
        {
            if (child is Xamarin.Forms.Page page)
            {
                // Setting this before the base call hides the back arrow even on pushed pages.
                NavigationPage.SetHasBackButton(page, false);
            }

            base.OnChildAdded(child);
        }
    }
}
