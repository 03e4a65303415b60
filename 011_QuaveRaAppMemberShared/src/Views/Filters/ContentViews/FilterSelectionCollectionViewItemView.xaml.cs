using System.Windows.Input;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Filters.ContentViews
{
    /// <summary>
    /// One selectable filter row: a text and a checkbox. A tap on the row runs
    /// Command with the row's binding context (the filter option).
    /// </summary>
    public partial class FilterSelectionCollectionViewItemView : ContentView
    {
        private const string UnselectedResourceId = "Resources.Svg.icon_checkbox_inactive.svg";

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(FilterSelectionCollectionViewItemView));
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(FilterSelectionCollectionViewItemView), Color.Default);
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(FilterSelectionCollectionViewItemView));
        public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(FilterSelectionCollectionViewItemView), false,
            propertyChanged: (bindable, oldValue, newValue) => ((FilterSelectionCollectionViewItemView)bindable).OnPropertyChanged(nameof(CheckboxResourceId)));
        public static readonly BindableProperty SelectedResourceIdProperty = BindableProperty.Create(nameof(SelectedResourceId), typeof(string), typeof(FilterSelectionCollectionViewItemView),
            "Resources.Svg.icon_checkbox_active.svg",
            propertyChanged: (bindable, oldValue, newValue) => ((FilterSelectionCollectionViewItemView)bindable).OnPropertyChanged(nameof(CheckboxResourceId)));

        public FilterSelectionCollectionViewItemView()
        {
            InitializeComponent();
        }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public bool IsSelected { get => (bool)GetValue(IsSelectedProperty); set => SetValue(IsSelectedProperty, value); }
        public string SelectedResourceId { get => (string)GetValue(SelectedResourceIdProperty); set => SetValue(SelectedResourceIdProperty, value); }

        public string CheckboxResourceId => IsSelected ? SelectedResourceId : UnselectedResourceId;
    }
}
