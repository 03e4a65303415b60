/*
 * Builds the member dashboard page in code: a nav bar logo with an inbox button, a row of three
 * tabs, three scroll views that all sit in the same grid row, and a QR button laid over them. Each
 * tab's selection is bound to the view model's SelectedTab, and each scroll view and its container
 * show only while their tab is selected. The page-local resources are assigned first because
 * CreateTabScrollView reads QrCodeScrollDistance, QrCodeScrollTimeout and TileContainer through
 * FindStaticResource.
 */
using Prism.Navigation;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.Behaviors;
using QuaveRa.App.Member.Shared.MarkupExtensions;
using QuaveRa.App.Member.Shared.Views.ContentViews;
using QuaveRa.App.Member.Shared.Views.Member.Dashboard.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeTabPage : ContentPage, IDestructible
    {
        private const string TextCategory = "MemberDashboardPageText";

        /// <summary>
        /// Holds the page itself so that bindings can use it as their source and reach its
        /// BindingContext.
        /// </summary>
        private HomeTabPage HomeTab;
        private TabView TabMember;
        private TabView TabHealth;
        private TabView TabGym;
        private PgStackLayout YouContainer;
        private PgStackLayout YourHealthContainer;
        private PgStackLayout YourGymContainer;

        private void InitializeComponent()
        {
            HomeTab = this;
            StyleId = "HomeTab";

            var resources = new ResourceDictionary();
            resources.Add("QrCodeScrollTimeout", 2000);
            resources.Add("QrCodeScrollDistance", 0.33);
            var tileContainer = new Style(typeof(PgStackLayout));
            tileContainer.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0d) });
            tileContainer.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(0d, 0d, 0d, 88d) });
            tileContainer.Setters.Add(new Setter { Property = PgStackLayout.StyleSpacingProperty, Value = (double?)0d });
            tileContainer.Setters.Add(new Setter { Property = CompressedLayout.IsHeadlessProperty, Value = true });
            resources.Add("TileContainer", tileContainer);
            Resources = resources;

            AutomationProperties.SetIsInAccessibleTree(this, true);
            AutomationProperties.SetName(this, Translate("TitleAccessible"));
            Style = (Style)FindStaticResource("BrandLogoNavBarStyle");

            var navBarLogo = new NavBarLogoView
            {
                LogoSource = (string)((IMarkupExtension)new BrandImageExtension { ImageName = "header_logo.png" }).ProvideValue(null)
            };

            var inboxButton = new PgSvgButton();
            inboxButton.SetValue(PgSvgButton.TrackingIdProperty, "InboxDashboardButton");
            inboxButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("InboxTappedCommand", converter: (IValueConverter)FindStaticResource("IsNotNullConverter")));
            inboxButton.Style = (Style)FindStaticResource("Svg");
            inboxButton.SetValue(PgSvg.ResourceIdProperty, "Resources.Svg.icon_inbox_inactive.svg");
            inboxButton.SetBinding(PgSvgButton.CommandProperty, new Binding("InboxTappedCommand"));
            var unreadTrigger = new DataTrigger(typeof(PgSvgButton))
            {
                Binding = new Binding("HasUnreadInboxMessages"),
                Value = "true"
            };
            unreadTrigger.Setters.Add(new Setter { Property = PgSvg.ResourceIdProperty, Value = "Resources.Svg.icon_inbox_active.svg" });
            inboxButton.Triggers.Add(unreadTrigger);
            navBarLogo.SetValue(NavBarLogoView.ToolbarItemsViewProperty, inboxButton);
            NavigationPage.SetTitleView(this, navBarLogo);

            var grid = new PgGrid();
            CompressedLayout.SetIsHeadless(grid, true);
            grid.RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition { Height = GridLength.Auto },
                new RowDefinition { Height = GridLength.Star }
            };
            grid.ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = GridLength.Star }
            };

            var tabs = new PgHeadlessStackLayout { Orientation = StackOrientation.Horizontal };
            Grid.SetRow(tabs, 0);

            TabMember = new TabView { StyleId = "TabMember" };
            TabMember.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSingleColumn", converter: (IValueConverter)FindStaticResource("InverseBoolConverter")));
            SetUpTab(TabMember, "YouTabTitle", "YOU");
            tabs.Children.Add(TabMember);

            TabHealth = new TabView { StyleId = "TabHealth" };
            TabHealth.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsHealthTabEnabled"));
            SetUpTab(TabHealth, "YourHealthTabTitle", "HEALTH");
            tabs.Children.Add(TabHealth);

            TabGym = new TabView { StyleId = "TabGym" };
            TabGym.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSingleColumn", converter: (IValueConverter)FindStaticResource("InverseBoolConverter")));
            SetUpTab(TabGym, "YourGymTabTitle", "YOURGYM");
            tabs.Children.Add(TabGym);

            grid.Children.Add(tabs);

            YouContainer = new PgStackLayout { StyleId = "YouContainer" };
            grid.Children.Add(CreateTabScrollView(TabMember, "DashboardPageScrollViewContainer2", YouContainer));

            YourHealthContainer = new PgStackLayout { StyleId = "YourHealthContainer" };
            grid.Children.Add(CreateTabScrollView(TabHealth, "DashboardPageScrollViewContainer3", YourHealthContainer));

            YourGymContainer = new PgStackLayout { StyleId = "YourGymContainer" };
            grid.Children.Add(CreateTabScrollView(TabGym, "DashboardPageScrollViewContainer", YourGymContainer));

            var qrCodeButton = new QRCodeButtonContentView
            {
                Margin = new Thickness(0d, 0d, 0d, 8d),
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.End
            };
            Grid.SetRow(qrCodeButton, 1);
            qrCodeButton.SetBinding(QRCodeButtonContentView.TappedCommandProperty, new Binding("QrCodeFabTappedCommand", BindingMode.OneTime));
            qrCodeButton.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsQrCodeFabEnabled"));
            qrCodeButton.SetBinding(QRCodeButtonContentView.IsDisplayedProperty, new Binding("IsQrCodeFabVisible"));
            qrCodeButton.SetBinding(QRCodeButtonContentView.IsExpandedProperty, new Binding("IsQrCodeFabExpanded"));
            grid.Children.Add(qrCodeButton);

            Content = grid;
        }

        private void SetUpTab(TabView tab, string titleKey, string tabName)
        {
            tab.HorizontalOptions = LayoutOptions.FillAndExpand;
            tab.Title = Translate(titleKey);
            // Tapping the tab sends this same name to SelectTabCommand, so the converter parameter
            // and the command parameter must stay identical strings.
            tab.SetBinding(TabView.IsSelectedProperty, new Binding("SelectedTab", converter: (IValueConverter)FindStaticResource("IsEqualConverter"), converterParameter: tabName));
            tab.SetBinding(TabView.CommandProperty, new Binding("SelectTabCommand", BindingMode.OneTime));
            tab.SetValue(TabView.CommandParameterProperty, tabName);
        }

        private PgScrollView CreateTabScrollView(TabView tab, string automationId, PgStackLayout container)
        {
            var scrollView = new PgScrollView
            {
                BackgroundColor = (Color)FindStaticResource("MonoGrey1"),
                AutomationId = automationId
            };
            // All three scroll views share row 1; only the IsSelected binding decides which one is
            // shown.
            Grid.SetRow(scrollView, 1);
            scrollView.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSelected", source: tab));

            var notificationBehavior = new ScrollViewNotificationBehavior
            {
                Distance = (double)FindStaticResource("QrCodeScrollDistance"),
                Timeout = (int)FindStaticResource("QrCodeScrollTimeout")
            };
            // Behaviors don't inherit the page's binding context, so the path goes through the
            // page's BindingContext.
            notificationBehavior.SetBinding(ScrollViewNotificationBehavior.ScrolledCommandProperty, new Binding("BindingContext.ScrollViewNotificationCommand", source: HomeTab));
            scrollView.Behaviors.Add(notificationBehavior);

            container.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSelected", source: tab));
            container.Style = (Style)FindStaticResource("TileContainer");
            scrollView.Content = container;
            return scrollView;
        }

        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var localValue))
            {
                return localValue;
            }

            // If the key is missing here too, the indexer throws KeyNotFoundException.
            return Application.Current.Resources.TryGetValue(key, out var value) ? value : Application.Current.Resources[key];
        }

        private static string Translate(string key)
        {
            var extension = new TranslateExtension { Key = key, Category = TextCategory };
            return (string)((IMarkupExtension)extension).ProvideValue(null);
        }
    }
}
