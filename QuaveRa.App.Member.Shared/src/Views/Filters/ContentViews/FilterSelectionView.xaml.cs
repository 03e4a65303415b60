/*
 * A checkbox row whose icon is picked by CheckboxResourceId, an embedded SVG resource id for the
 * selected or unselected state. CheckboxResourceId is a computed property with no bindable
 * backing. Changes to IsSelected and SelectedResourceId therefore raise PropertyChanged for it by
 * hand, so a binding on it sees the new icon.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Filters.ContentViews
{
    /// <summary>
    /// One selectable filter row: a text and a checkbox. A tap on the row runs
    /// Command with the row's binding context (the filter option).
    /// </summary>
    public partial class FilterSelectionView : ContentView
    {
        /// <summary>
        /// The unselected icon is fixed; only the selected icon can be replaced, through
        /// SelectedResourceId.
        /// </summary>
        private const string UnselectedResourceId = "Resources.Svg.icon_checkbox_inactive.svg";

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(FilterSelectionView));
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(FilterSelectionView), Color.Default);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(FilterSelectionView));
        /// <summary>
        /// Without this callback, the icon bound to CheckboxResourceId would not change when the
        /// selection changes.
        /// </summary>
        public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(FilterSelectionView), false,
            propertyChanged: (bindable, oldValue, newValue) => ((FilterSelectionView)bindable).OnPropertyChanged(nameof(CheckboxResourceId)));
        /// <summary>
        /// This defaults to the active checkbox icon. Setting another id changes the selected icon
        /// of this row only.
        /// </summary>
        public static readonly BindableProperty SelectedResourceIdProperty = BindableProperty.Create(nameof(SelectedResourceId), typeof(string), typeof(FilterSelectionView),
            "Resources.Svg.icon_checkbox_active.svg",
            propertyChanged: (bindable, oldValue, newValue) => ((FilterSelectionView)bindable).OnPropertyChanged(nameof(CheckboxResourceId)));

        public FilterSelectionView()
        {
            InitializeComponent();
        }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public bool IsSelected { get => (bool)GetValue(IsSelectedProperty); set => SetValue(IsSelectedProperty, value); }
        public string SelectedResourceId { get => (string)GetValue(SelectedResourceIdProperty); set => SetValue(SelectedResourceIdProperty, value); }

        /// <summary>
        /// For example, IsSelected true with the default SelectedResourceId gives the active
        /// checkbox icon, and false always gives the inactive one.
        /// </summary>
        public string CheckboxResourceId => IsSelected ? SelectedResourceId : UnselectedResourceId;
    }
}
