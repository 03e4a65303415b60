/*
 * Passes two bindable values to named children of the XAML layout: a color becomes the search
 * header's background, and a flag sets whether the no-results panel is shown. Each property's
 * changed callback does the forwarding, so it works for bindings as well as for the CLR setters.
 */
using QuaveRa.App.Member.Shared.MarkupExtensions;
using QuaveRa.App.Member.Shared.Views.Bookings.Activities.Search.Results.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivitiesResultsAndFilterView : ContentView
    {
        /// <summary>
        /// With no explicit default this starts at default(Color), so the header keeps its XAML
        /// background until a different color is set.
        /// </summary>
        public static readonly BindableProperty QuickLinksBackgroundColorProperty = BindableProperty.Create(
            nameof(QuickLinksBackgroundColor),
            typeof(Color),
            typeof(ActivitiesResultsAndFilterView),
            propertyChanged: OnQuickLinksBackgroundColorPropertyChanged);

        /// <summary>
        /// Defaults to true, and the callback runs only on a change, so the panel's own XAML
        /// visibility holds until the value first changes.
        /// </summary>
        public static readonly BindableProperty IsNoSearchResultsPanelVisibleProperty = BindableProperty.Create(
            nameof(IsNoSearchResultsPanelVisible),
            typeof(bool),
            typeof(ActivitiesResultsAndFilterView),
            true,
            propertyChanged: IsNoSearchResultsPanelVisiblePropertyChanged);

        public Color QuickLinksBackgroundColor
        {
            get => (Color)GetValue(QuickLinksBackgroundColorProperty);
            // Bindings call SetValue directly and skip this setter, so the forwarding to the child
            // lives in the changed callback instead.
            set
            {
                if (QuickLinksBackgroundColor == value) return;
                SetValue(QuickLinksBackgroundColorProperty, value);
                OnPropertyChanged();
            }
        }

        public bool IsNoSearchResultsPanelVisible
        {
            get => (bool)GetValue(IsNoSearchResultsPanelVisibleProperty);
            set
            {
                if (IsNoSearchResultsPanelVisible == value) return;
                SetValue(IsNoSearchResultsPanelVisibleProperty, value);
                OnPropertyChanged();
            }
        }

        public ActivitiesResultsAndFilterView()
        {
            InitializeComponent();
        }

        private static void OnQuickLinksBackgroundColorPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var view = (ActivitiesResultsAndFilterView)bindable;

            // Any value that is not a Color is skipped, leaving the header unchanged.
            if (newvalue is Color quickLinksBackgroundColor)
            {
                view.ActivitySearchHeader.HeaderViewBackgroundColor = quickLinksBackgroundColor;
            }
        }

        private static void IsNoSearchResultsPanelVisiblePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var view = (ActivitiesResultsAndFilterView)bindable;

            if (newvalue is bool valueIsNoResultsViewVisible)
            {
                view.NoSearchResultsPanel.IsVisible = valueIsNoResultsViewVisible;
            }
        }
    }
}
