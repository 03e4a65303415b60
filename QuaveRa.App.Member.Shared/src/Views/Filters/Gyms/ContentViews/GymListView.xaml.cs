/*
 * Wraps the GymCollection collection view. ItemsSource and ItemTemplate are forwarded to it in
 * their property-changed callbacks. IsHeaderVisible switches its group header template between one
 * shared header template and none. Selection is used as a tap: the first selected gym is taken,
 * the selection is cleared, and ItemTapCommand runs if it allows it.
 */
using System.Collections;
using System.Linq;
using System.Windows.Input;
using QuaveRa.App.Member.Shared.Views.Filters.ContentViews;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Filters.Gyms.ContentViews
{
    /// <summary>
    /// Grouped gym list of GymFilterView. The group headers (home gym, all gyms) show only while
    /// IsHeaderVisible is true, i.e. while no search text is entered. A tapped gym is handed to
    /// ItemTapCommand and the selection is cleared again.
    /// </summary>
    public partial class GymListView : ContentView
    {
        /// <summary>
        /// The collection is handed to GymCollection only when this property changes.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(GymListView),
            propertyChanged: (bindable, oldValue, newValue) => ((GymListView)bindable).GymCollection.ItemsSource = (IEnumerable)newValue);
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(Xamarin.Forms.DataTemplate), typeof(GymListView),
            propertyChanged: (bindable, oldValue, newValue) => ((GymListView)bindable).GymCollection.ItemTemplate = (Xamarin.Forms.DataTemplate)newValue);
        public static readonly BindableProperty ItemTapCommandProperty = BindableProperty.Create(nameof(ItemTapCommand), typeof(ICommand), typeof(GymListView));
        public static readonly BindableProperty IsHeaderVisibleProperty = BindableProperty.Create(nameof(IsHeaderVisible), typeof(bool), typeof(GymListView), true,
            propertyChanged: (bindable, oldValue, newValue) => ((GymListView)bindable).UpdateGroupHeader());

        /// <summary>
        /// A static field, so one template is shared by every GymListView. Each header binds to its
        /// group's GroupTitle and GroupTitleAccessible.
        /// </summary>
        private static readonly Xamarin.Forms.DataTemplate GroupHeaderTemplate = new Xamarin.Forms.DataTemplate(() =>
        {
            var header = new FilterGroupHeaderView();
            header.SetBinding(FilterGroupHeaderView.TextProperty, "GroupTitle");
            header.SetBinding(FilterGroupHeaderView.TextAccessibleProperty, "GroupTitleAccessible");
            return header;
        });

        public GymListView()
        {
            InitializeComponent();
            // Bindable properties do not call propertyChanged for their default value. Without
            // this call the default of true would never apply a header template.
            UpdateGroupHeader();
        }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public Xamarin.Forms.DataTemplate ItemTemplate { get => (Xamarin.Forms.DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public ICommand ItemTapCommand { get => (ICommand)GetValue(ItemTapCommandProperty); set => SetValue(ItemTapCommandProperty, value); }
        public bool IsHeaderVisible { get => (bool)GetValue(IsHeaderVisibleProperty); set => SetValue(IsHeaderVisibleProperty, value); }

        private void UpdateGroupHeader()
        {
            // A null template removes the group headers.
            GymCollection.GroupHeaderTemplate = IsHeaderVisible ? GroupHeaderTemplate : null;
        }

        private void GymCollection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An empty selection gives null and stops here. That includes the SelectionChanged
            // that clearing the selection below can raise.
            var item = e.CurrentSelection?.FirstOrDefault();
            if (item == null) return;

            // Clearing the selection before running the command lets the same gym be tapped again;
            // a still-selected gym would not raise a new selection change.
            GymCollection.SelectedItem = null;
            // When the command is null or CanExecute returns false, the tap is ignored, but the
            // selection has already been cleared.
            if (ItemTapCommand?.CanExecute(item) == true)
            {
                ItemTapCommand.Execute(item);
            }
        }
    }
}
