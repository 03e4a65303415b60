/*
 * Base page that wraps its content in safe-area padding effects and drives a navigation-bar title
 * from scrolling. Setting PageContent, HasTopSafeArea or HasBottomSafeArea rebuilds Content
 * through UpdateContent, which moves the page's two effect instances onto the new view.
 * ScrollingView hooks the page's scroll handlers into a ScrollView, ListView or ItemsView. Each
 * scroll stores the vertical offset in _scrollY and calls UpdateNavBarTitle, which compares that
 * offset with TitleBarView's height to decide what text the lazily created NavBarTitleView shows.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.Effects;
using QuaveRa.App.Member.Shared.Helpers;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    /// <summary>
    /// Base of the app's pages. PageContent is the page's content, padded for the device's safe
    /// areas unless told otherwise; the navigation bar shows the view model's title, hidden while
    /// the page's own TitleBarView is still in sight in ScrollingView, and ExtraNavBarItems at its
    /// end.
    /// </summary>
    [ContentProperty(nameof(PageContent))]
    public class PgContentPage : ContentPage
    {
        /// <summary>
        /// ContentProperty sends XAML child content here rather than to Content, so the page can
        /// attach its effects before it assigns Content.
        /// </summary>
        public static readonly BindableProperty PageContentProperty =
            BindableProperty.Create(nameof(PageContent), typeof(View), typeof(PgContentPage), null,
                propertyChanged: (bindable, oldValue, newValue) => ((PgContentPage)bindable).UpdateContent());

        /// <summary>
        /// Both safe-area flags default to true. Changing either one re-runs UpdateContent, so they
        /// can be set before or after PageContent.
        /// </summary>
        public static readonly BindableProperty HasTopSafeAreaProperty =
            BindableProperty.Create(nameof(HasTopSafeArea), typeof(bool), typeof(PgContentPage), true,
                propertyChanged: (bindable, oldValue, newValue) => ((PgContentPage)bindable).UpdateContent());

        public static readonly BindableProperty HasBottomSafeAreaProperty =
            BindableProperty.Create(nameof(HasBottomSafeArea), typeof(bool), typeof(PgContentPage), true,
                propertyChanged: (bindable, oldValue, newValue) => ((PgContentPage)bindable).UpdateContent());

        public static readonly BindableProperty ScrollingViewProperty =
            BindableProperty.Create(nameof(ScrollingView), typeof(View), typeof(PgContentPage), null,
                propertyChanged: ScrollingViewPropertyChanged);

        public static readonly BindableProperty TitleBarViewProperty =
            BindableProperty.Create(nameof(TitleBarView), typeof(View), typeof(PgContentPage), null,
                propertyChanged: (bindable, oldValue, newValue) => ((PgContentPage)bindable).UpdateNavBarTitle());

        /// <summary>
        /// Reading NavBarTitle here creates the title view if it doesn't exist yet; a new value
        /// that isn't a View is passed on as null.
        /// </summary>
        public static readonly BindableProperty ExtraNavBarItemsProperty =
            BindableProperty.Create(nameof(ExtraNavBarItems), typeof(View), typeof(PgContentPage), null,
                propertyChanged: (bindable, oldValue, newValue) => ((PgContentPage)bindable).NavBarTitle.ToolbarItemsView = newValue as View);

        /// <summary>
        /// One instance of each effect per page, held in fields so that UpdateContent can remove
        /// exactly the instance it added earlier.
        /// </summary>
        private readonly Effect _topSafeArea = new SafeAreaTopPaddingEffect();
        private readonly Effect _bottomSafeArea = new SafeAreaBottomPaddingEffect();
        private NavBarTitleView _navBarTitle;

        public View PageContent
        {
            get => (View)GetValue(PageContentProperty);
            set => SetValue(PageContentProperty, value);
        }

        public bool HasTopSafeArea
        {
            get => (bool)GetValue(HasTopSafeAreaProperty);
            set => SetValue(HasTopSafeAreaProperty, value);
        }

        public bool HasBottomSafeArea
        {
            get => (bool)GetValue(HasBottomSafeAreaProperty);
            set => SetValue(HasBottomSafeAreaProperty, value);
        }

        /// <summary>The page's scrolling view: a ScrollView, a ListView or a CollectionView.</summary>
        public View ScrollingView
        {
            get => (View)GetValue(ScrollingViewProperty);
            set => SetValue(ScrollingViewProperty, value);
        }

        public View TitleBarView
        {
            get => (View)GetValue(TitleBarViewProperty);
            set => SetValue(TitleBarViewProperty, value);
        }

        public View ExtraNavBarItems
        {
            get => (View)GetValue(ExtraNavBarItemsProperty);
            set => SetValue(ExtraNavBarItemsProperty, value);
        }

        /// <summary>
        /// Made when first needed and put in the navigation bar, unless the page has its own there.
        /// </summary>
        private NavBarTitleView NavBarTitle
        {
            get
            {
                if (_navBarTitle == null)
                {
                    _navBarTitle = new NavBarTitleView();
                    // A title view the page has already placed in the navigation bar is left as it
                    // is; in that case this instance is put nowhere, and text set on it is not
                    // shown.
                    if (NavigationPage.GetTitleView(this) == null)
                    {
                        NavigationPage.SetTitleView(this, _navBarTitle);
                    }
                }

                return _navBarTitle;
            }
        }

        protected void ExecuteWithErrorHandler(Action action) => CodeBehindHelper.ExecuteWithErrorHandler(action);

        protected Task ExecuteWithErrorHandlerAsync(Func<Task> action) => CodeBehindHelper.ExecuteWithErrorHandlerAsync(action);

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Puts the title in the navigation bar unless the page has its own title view there.
            _ = NavBarTitle;
            // Runs again on each appearance, so the title matches the current scroll offset and
            // the current height of the title bar.
            UpdateNavBarTitle();
        }

        private void UpdateContent()
        {
            // Removes the effects from the current Content first, so changing PageContent or
            // turning a flag off leaves no stale padding on the previous view or on the same view.
            if (Content != null)
            {
                Content.Effects.Remove(_topSafeArea);
                Content.Effects.Remove(_bottomSafeArea);
            }

            var content = PageContent;
            if (content != null)
            {
                if (HasTopSafeArea)
                {
                    content.Effects.Add(_topSafeArea);
                }

                if (HasBottomSafeArea)
                {
                    content.Effects.Add(_bottomSafeArea);
                }
            }

            Content = content;
        }

        private static void ScrollingViewPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var page = (PgContentPage)bindable;
            // Unhooks the old view before hooking the new one, so a replaced scroller no longer
            // moves the title. ScrollView and ListView share OnScrolled, while an ItemsView has
            // its own event arguments and handler. A view of any other type is stored but never
            // hooked.
            if (oldValue is ScrollView oldScrollView)
            {
                oldScrollView.Scrolled -= page.OnScrolled;
            }
            else if (oldValue is ListView oldListView)
            {
                oldListView.Scrolled -= page.OnScrolled;
            }
            else if (oldValue is ItemsView oldItemsView)
            {
                oldItemsView.Scrolled -= page.OnItemsScrolled;
            }

            if (newValue is ScrollView newScrollView)
            {
                newScrollView.Scrolled += page.OnScrolled;
            }
            else if (newValue is ListView newListView)
            {
                newListView.Scrolled += page.OnScrolled;
            }
            else if (newValue is ItemsView newItemsView)
            {
                newItemsView.Scrolled += page.OnItemsScrolled;
            }

            // Resets the offset because the stored value came from the old view.
            page._scrollY = 0;
            page.UpdateNavBarTitle();
        }

        /// <summary>
        /// The last vertical offset reported by the scrolling view; it starts at 0 and goes back to
        /// 0 whenever ScrollingView changes.
        /// </summary>
        private double _scrollY;

        private void OnScrolled(object sender, ScrolledEventArgs e)
        {
            _scrollY = e.ScrollY;
            UpdateNavBarTitle();
        }

        private void OnItemsScrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            _scrollY = e.VerticalOffset;
            UpdateNavBarTitle();
        }

        /// <summary>
        /// Without a title bar in the content, the navigation bar keeps the view model's title; with
        /// one, the title moves up to the navigation bar once the title bar has scrolled away.
        /// </summary>
        private void UpdateNavBarTitle()
        {
            var titleBar = TitleBarView;
            if (titleBar == null)
            {
                // Returns before NavBarTitle is read, so without a title bar this method never
                // sets its text.
                return;
            }

            // Needs a scrolling view, a title bar that has been laid out, and an offset at least
            // as large as the bar's height. Height is -1 before layout, so the > 0 test rules out
            // an unmeasured bar. For example, with a Height of 120, a ScrollY of 119 keeps the bar
            // text empty, and 120 shows the title.
            var titleBarOutOfSight = ScrollingView != null && _scrollY >= titleBar.Height && titleBar.Height > 0;
            // Prefers the text of a TitleView, then the view model's PageTitle, then an empty
            // string. While the title bar is still in sight, the navigation-bar text is empty.
            NavBarTitle.Text = titleBarOutOfSight
                ? (titleBar as TitleView)?.Text ?? (BindingContext as ViewModelBase)?.PageTitle ?? string.Empty
                : string.Empty;
        }
    }
}
