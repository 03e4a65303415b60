/*
 * Defines a filter menu view whose layout comes from compiled XAML and which exposes three
 * visibility flags as bindable properties, for activities, categories and the footer. Each flag
 * starts as true. Its wrapper property sets the value only when it changes, then raises a change
 * notification.
 */
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Common.MarkupExtensions;
using QuaveRa.App.Member.Contracts.DataTransfer;
using QuaveRa.App.Member.Shared.MarkupExtensions;
using QuaveRa.App.Member.Shared.Views.Bookings.Activities.Filter;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Filters.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterMainMenuView : ContentView
    {
        public FilterMainMenuView()
        {
            // Builds the XAML-defined child elements; until it runs the view has no content.
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to true so the activities section shows unless a binding or caller sets false;
        /// OneWay means changes flow from the source into the view only.
        /// </summary>
        public static readonly BindableProperty ActivitiesIsVisibleProperty =
            BindableProperty.Create(
                "ActivitiesIsVisibleProperty",
                typeof(bool),
                typeof(FilterMainMenuView),
                true,
                defaultBindingMode: BindingMode.OneWay);

        public bool ActivitiesIsVisible
        {
            get { return (bool)GetValue(ActivitiesIsVisibleProperty); }
            set
            {
                // Skips the write and notification when the value is unchanged, so setting the
                // same flag twice raises no second event.
                if (ActivitiesIsVisible == value) { return; }
                SetValue(ActivitiesIsVisibleProperty, value);
                // With no argument, the caller's member name is used, so listeners see
                // "ActivitiesIsVisible".
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Same pattern as the activities flag, default true.
        /// </summary>
        public static readonly BindableProperty CategoriesIsVisibleProperty =
            BindableProperty.Create(
                "CategoriesIsVisibleProperty",
                typeof(bool),
                typeof(FilterMainMenuView),
                true,
                defaultBindingMode: BindingMode.OneWay);

        public bool CategoriesIsVisible
        {
            get { return (bool)GetValue(CategoriesIsVisibleProperty); }
            set
            {
                if (CategoriesIsVisible == value) { return; }
                SetValue(CategoriesIsVisibleProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Same pattern again, for the footer.
        /// </summary>
        public static readonly BindableProperty FooterIsVisibleProperty =
            BindableProperty.Create(
                "FooterIsVisibleProperty",
                typeof(bool),
                typeof(FilterMainMenuView),
                true,
                defaultBindingMode: BindingMode.OneWay);

        public bool FooterIsVisible
        {
            get { return (bool)GetValue(FooterIsVisibleProperty); }
            set
            {
                if (FooterIsVisible == value) { return; }
                SetValue(FooterIsVisibleProperty, value);
                OnPropertyChanged();
            }
        }
    }
}
