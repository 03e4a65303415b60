/*
 * Declares a reusable Xamarin.Forms view with five bindable properties: an image source string,
 * border and inner colors, text, and a text style. Each property wrapper reads through GetValue.
 * When a new value differs from the current one, the setter stores it with SetValue and then
 * raises OnPropertyChanged under the wrapper's name. The constructor loads the view's compiled
 * XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.PersonalTraining.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PersonalTrainerTagView : ContentView
    {
        /// <summary>
        /// ImageSource defaults to one-way binding. The other four properties default to two-way,
        /// so bound sources can receive values written here.
        /// </summary>
        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(string), typeof(PersonalTrainerTagView), default(string), BindingMode.OneWay);
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(PersonalTrainerTagView), default(Color), BindingMode.TwoWay);
        public static readonly BindableProperty InnerColorProperty = BindableProperty.Create(nameof(InnerColor), typeof(Color), typeof(PersonalTrainerTagView), default(Color), BindingMode.TwoWay);
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(PersonalTrainerTagView), default(string), BindingMode.TwoWay);
        public static readonly BindableProperty TextStyleProperty = BindableProperty.Create(nameof(TextStyle), typeof(Style), typeof(PersonalTrainerTagView), default(Style), BindingMode.TwoWay);

        public string ImageSource
        {
            get => (string)GetValue(ImageSourceProperty);
            set
            {
                // The ordinal comparison returns early for an identical string, including null
                // against null, so no store or notification happens.
                if (string.Equals(ImageSource, value, System.StringComparison.Ordinal)) return;
                SetValue(ImageSourceProperty, value);
                OnPropertyChanged();
            }
        }

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set
            {
                // Color is a value type, so == compares the stored color components.
                if (BorderColor == value) return;
                SetValue(BorderColorProperty, value);
                OnPropertyChanged();
            }
        }

        public Color InnerColor
        {
            get => (Color)GetValue(InnerColorProperty);
            set
            {
                if (InnerColor == value) return;
                SetValue(InnerColorProperty, value);
                OnPropertyChanged();
            }
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set
            {
                if (string.Equals(Text, value, System.StringComparison.Ordinal)) return;
                SetValue(TextProperty, value);
                OnPropertyChanged();
            }
        }

        public Style TextStyle
        {
            get => (Style)GetValue(TextStyleProperty);
            set
            {
                // The static Equals tolerates a null current or new style without throwing.
                if (Equals(TextStyle, value)) return;
                SetValue(TextStyleProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// InitializeComponent builds the XAML-defined children before any property set from markup
        /// takes effect.
        /// </summary>
        public PersonalTrainerTagView()
            => InitializeComponent();
    }
}
