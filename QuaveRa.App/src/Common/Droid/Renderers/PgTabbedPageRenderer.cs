/*
 * Customizes the AppCompat tabbed page renderer for a PgTabbedPage whose tabs sit at the bottom.
 * It styles the bottom navigation bar and shows or removes a coloured badge on a tab whenever the
 * page raises ItemBadgeChanged. It also routes tab selection and reselection to the view model of
 * the relevant navigation page. Setup runs in OnElementChanged only for bottom placement, and
 * keeping the bar in _bottomNavigationView lets RemoveBottomNavigationEvents detach exactly the
 * handlers that were added. TabLayout listener calls and bottom bar events both end in the same
 * OnTabSelected and OnTabReselected helpers.
 */
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Google.Android.Material.BottomNavigation;
using Google.Android.Material.Tabs;
using Prism.Ioc;
using QuaveRa.App.Common.Ioc;
using QuaveRa.App.Member.Shared.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.AppCompat;

namespace QuaveRa.App.Common.Droid.Renderers
{
    public partial class PgTabbedPageRenderer : TabbedPageRenderer, TabLayout.IOnTabSelectedListener
    {
        /// <summary>
        /// Set only after SetupBottomNavigationView finds the bar; null means that no bar handlers
        /// are attached.
        /// </summary>
        private BottomNavigationView _bottomNavigationView;

        private static IContainerProvider Container => ContainerProvider.Container;

        /// <summary>
        /// False when no Element is attached; otherwise it reads the page's Android-specific
        /// toolbar placement.
        /// </summary>
        private bool IsBottomTabPlacement =>
            Element != null &&
            Xamarin.Forms.PlatformConfiguration.AndroidSpecific.TabbedPage.GetToolbarPlacement(Element.OnThisPlatform()) == Xamarin.Forms.PlatformConfiguration.AndroidSpecific.ToolbarPlacement.Bottom;

        public PgTabbedPageRenderer(Context context) : base(context) { }

        public void OnTabUnselected(TabLayout.Tab tab) { }

        protected override void OnElementChanged(ElementChangedEventArgs<TabbedPage> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null && IsBottomTabPlacement)
            {
                if (e.NewElement is Common.Controls.PgTabbedPage page)
                {
                    SetupBottomNavigationView();
                    SetupFont();
                    page.ItemBadgeChanged += Page_ItemBadgeChanged;
                }
            }

            if (e.OldElement != null && IsBottomTabPlacement)
            {
                if (e.OldElement is Common.Controls.PgTabbedPage page)
                {
                    page.ItemBadgeChanged -= Page_ItemBadgeChanged;
                }

                RemoveBottomNavigationEvents();
            }
        }

        /// <summary>
        /// Unhooks the badge handler and the bar events regardless of placement;
        /// RemoveBottomNavigationEvents does nothing when no bar was stored.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (Element is Common.Controls.PgTabbedPage page)
            {
                page.ItemBadgeChanged -= Page_ItemBadgeChanged;
            }

            RemoveBottomNavigationEvents();

            base.Dispose(disposing);
        }

        private void Page_ItemBadgeChanged(object sender, Common.Controls.PgTabbedPageBadgeEventArgs e)
        {
            if (!IsBottomTabPlacement)
            {
                return;
            }

            var bottomNavigationView = GetBottomNavigationView();
            // The bar's first child is the menu view, which holds one item view per tab, so
            // ItemIndex must be a valid tab position.
            var bottomTab_menu = (BottomNavigationMenuView)bottomNavigationView.GetChildAt(0);
            var itemView = (BottomNavigationItemView)bottomTab_menu.GetChildAt(e.ItemIndex);

            // A badge inflated earlier into this item is found by its id, so repeated activations
            // reuse it instead of stacking new ones.
            var potentialBadgeView = itemView.FindViewById(Resource.Id.badge);

            if (e.IsBadgeActive)
            {
                if (potentialBadgeView == null)
                {
                    potentialBadgeView = LayoutInflater.From(Context).Inflate(Resource.Layout.layout_bottomtab_badgeview, itemView, false);
                    itemView.AddView(potentialBadgeView);
                }

                // The dot inside the badge layout gets the badge shape as its background, and that
                // drawable is then tinted with the event's BadgeColor.
                var badgeView = itemView.FindViewById(Resource.Id.badge_point);
                badgeView.SetBackgroundResource(Resource.Drawable.shape_bottomtab_badgebg);

                ((GradientDrawable)badgeView.Background.Current).SetColor(e.BadgeColor.ToAndroid());
            }
            else if (potentialBadgeView != null)
            {
                // Deactivating removes the whole inflated badge, so the next activation inflates a
                // fresh one.
                itemView.RemoveView(potentialBadgeView);
            }
        }

        private void OnTabSelected(int index)
        {
            // Calls OnNavigateBackToRootRequest on the view model at the top of the tab's
            // navigation stack. A tab that isn't a NavigationPage, or whose page's binding context
            // isn't a ViewModelBase, is ignored.
            if (Element.Children[index] is NavigationPage navigationPage && navigationPage.CurrentPage.BindingContext is ViewModelBase vm)
            {
                vm.OnNavigateBackToRootRequest(null);
            }
        }

        /// <summary>
        /// Reselection acts on CurrentPage rather than on an index, because the reselected tab is
        /// already current.
        /// </summary>
        private void OnTabReselected()
        {
            if (Element.CurrentPage is NavigationPage navigationPage && navigationPage.CurrentPage.BindingContext is ViewModelBase vm)
            {
                vm.OnNavigateBackToRootRequest(null);
            }
        }

        void TabLayout.IOnTabSelectedListener.OnTabSelected(TabLayout.Tab tab)
        {
            OnTabSelected(tab.Position);
        }

        void TabLayout.IOnTabSelectedListener.OnTabReselected(TabLayout.Tab tab)
        {
            OnTabReselected();
        }

        private void SetupBottomNavigationView()
        {
            var bottomNavigationView = GetBottomNavigationView();

            if (bottomNavigationView != null)
            {
                _bottomNavigationView = bottomNavigationView;
                bottomNavigationView.ItemTextAppearanceActive = Resource.Style.BottomNavigationBarTopColouredText;
                bottomNavigationView.ItemTextAppearanceInactive = Resource.Style.BottomNavigationBarFontStyle;
                bottomNavigationView.ItemSelected += BottomNav_ItemSelected;
                bottomNavigationView.ItemReselected += BottomNav_ItemReselected;

                if (Element != null)
                {
                    _bottomNavigationView.SetBackgroundColor(Element.BarBackgroundColor.ToAndroid());
                }
            }
        }

        private void RemoveBottomNavigationEvents()
        {
            if (_bottomNavigationView != null)
            {
                _bottomNavigationView.ItemSelected -= BottomNav_ItemSelected;
                _bottomNavigationView.ItemReselected -= BottomNav_ItemReselected;
                // Clearing the field makes a later call, such as one from Dispose after an element
                // change, harmless.
                _bottomNavigationView = null;
            }
        }

        private void BottomNav_ItemReselected(object sender, NavigationBarView.ItemReselectedEventArgs e)
        {
            OnTabReselected();
        }

        private void BottomNav_ItemSelected(object sender, NavigationBarView.ItemSelectedEventArgs e)
        {
            if (Element == null || !(sender is BottomNavigationView))
            {
                return;
            }

            // The menu item id serves as the child index; for example, id 2 selects
            // Element.Children[2], and ids at or beyond the child count are ignored.
            var itemId = e.Item.ItemId;
            if (itemId >= Element.Children.Count)
            {
                return;
            }

            var page = Element.Children[itemId];

            // Tapping the current tab stops here; reselection reaches OnTabReselected through the
            // ItemReselected handler instead.
            if (Element.CurrentPage == page)
            {
                return;
            }

            // Before the switch, the outgoing tab's top view model receives OnNavigatedFrom with
            // empty parameters.
            if (Element.CurrentPage is NavigationPage currentNavigationPage)
            {
                (currentNavigationPage.CurrentPage?.BindingContext as ViewModelBase)?.OnNavigatedFrom(new Prism.Navigation.NavigationParameters());
            }

            // OnTabSelected runs on the target tab before that tab becomes the current page.
            OnTabSelected(itemId);

            if (page is NavigationPage navigationPage)
            {
                // Only NavigationPage children are made current by this handler.
                Element.CurrentPage = navigationPage;
            }
        }

        private BottomNavigationView GetBottomNavigationView()
        {
            // Expects the renderer's first child to be a RelativeLayout whose second child is the
            // bar. The method returns null when that child isn't a BottomNavigationView, and
            // SetupBottomNavigationView checks for that.
            var frameLayout = GetChildAt(0) as Android.Widget.RelativeLayout;
            return frameLayout.GetChildAt(1) as BottomNavigationView;
        }
    }
}
