/*
 * A collapsible filter section. A tap on the header flips IsExpanded, and the options in
 * ItemsSource are rendered into OptionsLayout as a bindable layout. Each generated row is a
 * FilterSelectionView bound to its option's Name and IsSelected. Every row's Command is bound to
 * this view's TappedCommand, so all rows send their taps to one command.
 */
using System.Collections;
using System.Windows.Input;
using QuaveRa.App.Member.Shared.Views.Filters.ContentViews;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Filters.ClassVideo.ContentViews
{
    /// <summary>
    /// A filter section that opens on a tap of its header: the title, a description of the current
    /// selection and, when open, one selectable row per option. A tapped option is handed to
    /// TappedCommand.
    /// </summary>
    public partial class ExpandingFilterView : ContentView
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(ExpandingFilterView));
        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(nameof(Description), typeof(string), typeof(ExpandingFilterView));
        /// <summary>
        /// ItemsSource is not bound to OptionsLayout in markup. This propertyChanged callback
        /// pushes each new collection into the layout.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ExpandingFilterView),
            propertyChanged: (bindable, oldValue, newValue) => BindableLayout.SetItemsSource(((ExpandingFilterView)bindable).OptionsLayout, (IEnumerable)newValue));
        public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create(nameof(TappedCommand), typeof(ICommand), typeof(ExpandingFilterView));
        /// <summary>
        /// The default of false makes the section start collapsed.
        /// </summary>
        public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(ExpandingFilterView), false);

        public ExpandingFilterView()
        {
            InitializeComponent();

            // The template is set after InitializeComponent, because OptionsLayout exists only
            // from then on.
            BindableLayout.SetItemTemplate(OptionsLayout, new Xamarin.Forms.DataTemplate(() =>
            {
                var option = new FilterSelectionView();
                option.SetBinding(FilterSelectionView.TextProperty, "Name");
                option.SetBinding(FilterSelectionView.IsSelectedProperty, "IsSelected");
                // The source is this view, not the row's binding context, which is the option
                // itself. A later change to TappedCommand therefore also reaches rows that are
                // already built.
                option.SetBinding(FilterSelectionView.CommandProperty, new Binding(nameof(TappedCommand), source: this));
                return option;
            }));
        }

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public string Description { get => (string)GetValue(DescriptionProperty); set => SetValue(DescriptionProperty, value); }
        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public ICommand TappedCommand { get => (ICommand)GetValue(TappedCommandProperty); set => SetValue(TappedCommandProperty, value); }
        public bool IsExpanded { get => (bool)GetValue(IsExpandedProperty); set => SetValue(IsExpandedProperty, value); }

        private void Header_Tapped(object sender, System.EventArgs e)
        {
            // Each header tap flips the state, so a second tap collapses an open section.
            IsExpanded = !IsExpanded;
        }
    }
}
