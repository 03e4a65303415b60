/*
 * Header view for a filter group with two bindable strings, a display text and an accessibility
 * text, which its XAML content binds to through the view itself.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Filters.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterGroupHeaderView : ContentView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(FilterGroupHeaderView), null, BindingMode.OneWay);

        public string Text
        {
            set
            {
                // Equal strings return early, skipping SetValue and the extra notification; values
                // applied through a binding go straight to the BindableProperty and bypass this
                // check.
                if (string.Equals(Text, value))
                    return;
                SetValue(TextProperty, value);
                OnPropertyChanged();
            }
            get => (string) GetValue(TextProperty);
        }

        public static readonly BindableProperty TextAccessibleProperty =
            BindableProperty.Create(nameof(TextAccessible), typeof(string), typeof(FilterGroupHeaderView), null, BindingMode.OneWay);

        public string TextAccessible
        {
            set
            {
                if (string.Equals(TextAccessible, value))
                    return;
                SetValue(TextAccessibleProperty, value);
                OnPropertyChanged();
            }
            get => (string) GetValue(TextAccessibleProperty);
        }

        public FilterGroupHeaderView()
        {
            InitializeComponent();
            // Pointing the inner root's context at this view lets its bindings read Text, while
            // the view's own BindingContext stays free for the page.
            ContentRoot.BindingContext = this;
        }
    }
}
