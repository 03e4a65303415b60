/*
 * Displays a title, a description and an optional divider line, each driven by a bindable property
 * so a parent page can set or bind them. The constructor points the inner XAML content at the view
 * itself, so its controls read these properties while the view keeps the binding context it
 * inherits from its parent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymActivity
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SummaryItemView : ContentView
    {
        /// <summary>
        /// Every property here uses TwoWay as its default binding mode, so a binding from a parent
        /// also receives values that are set on this view.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create("Title", typeof(string), typeof(SummaryItemView), defaultBindingMode: BindingMode.TwoWay);
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            // Bindings and styles call SetValue directly, so the equality check and
            // OnPropertyChanged below run only when code assigns through this CLR property.
            set
            {
                if (string.Equals(Title, value)) return;
                SetValue(TitleProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty DescriptionProperty =
            BindableProperty.Create("Description", typeof(string), typeof(SummaryItemView), defaultBindingMode: BindingMode.TwoWay);

        public string Description
        {
            get => (string)GetValue(DescriptionProperty);
            set
            {
                if (string.Equals(Description, value)) return;
                SetValue(DescriptionProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty DescriptionColorProperty =
            BindableProperty.Create("DescriptionColor", typeof(Color), typeof(SummaryItemView), defaultBindingMode: BindingMode.TwoWay);

        public Color DescriptionColor
        {
            get => (Color)GetValue(DescriptionColorProperty);
            set
            {
                if (DescriptionColor.Equals(value)) return;
                SetValue(DescriptionColorProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty IsDividerLineVisibleProperty =
                BindableProperty.Create("IsDividerLineVisible", typeof(bool), typeof(SummaryItemView), defaultBindingMode: BindingMode.TwoWay);

        public bool IsDividerLineVisible
        {
            get => (bool)GetValue(IsDividerLineVisibleProperty);
            set
            {
                if(IsDividerLineVisible.Equals(value)) return;
                SetValue(IsDividerLineVisibleProperty, value);
                OnPropertyChanged();
            }
        }

        public SummaryItemView()
        {
            InitializeComponent();
            // Content is created by InitializeComponent, so this must follow it; binding only the
            // inner content keeps consumer bindings resolving against the parent.
            Content.BindingContext = this;
        }
    }
}
