/*
 * A content view that shows its ValueText bindable property in the ValueTextLabel element declared
 * in its XAML. A property-changed callback, rather than a binding, copies each new string onto the
 * label. InitializeComponent has to run before any value arrives, because the callback writes to
 * the label field it sets up.
 */
using QuaveRa.App.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Activity.Summary.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WeekSummaryView : ContentView
    {
        /// <summary>
        /// The change callback runs for values set through bindings as well as through the setter,
        /// so both paths reach the label.
        /// </summary>
        public static readonly BindableProperty ValueTextProperty =
            BindableProperty.Create(nameof(ValueText),
                                    typeof(string),
                                    typeof(WeekSummaryView),
                                    propertyChanged: OnValueTextPropertyChanged);
        
        public string ValueText
        {
            get => (string) GetValue(ValueTextProperty);
            set
            {
                if (ValueText == value) return;
                SetValue(ValueTextProperty, value);
                OnPropertyChanged(nameof(ValueText));
            }
        }
        
        public WeekSummaryView()
        {
            InitializeComponent();
        }
        
        private static void OnValueTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (WeekSummaryView)bindable;
            // A null new value fails this pattern test, so clearing ValueText leaves the label's
            // previous text in place.
            if (newValue is string stringNewValue)
            {
                control.ValueTextLabel.Text = stringNewValue;
            }
        }
    }
}
