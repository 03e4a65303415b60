/*
 * A Xamarin.Forms content view that holds a start and end time (NodaTime.LocalTime) as bindable
 * properties for its compiled XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Filters.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterTimeView : ContentView
    {
        public FilterTimeView()
        {
            InitializeComponent();
            // Must follow InitializeComponent, since Content is built there. Setting it on Content
            // rather than on the view leaves the view's own context inherited, so bindings a
            // parent puts on StartTime and EndTime still resolve.
            Content.BindingContext = this;
        }

        public static readonly BindableProperty StartTimeProperty =
            BindableProperty.Create(
                nameof(StartTime),
                typeof(NodaTime.LocalTime),
                typeof(FilterTimeView),
                defaultBindingMode: BindingMode.OneWay);

        public NodaTime.LocalTime StartTime
        {
            get { return (NodaTime.LocalTime)GetValue(StartTimeProperty); }
            set
            {
                // Bindings write through SetValue and skip this setter, so the equality check only
                // matters when code assigns the property directly.
                if (StartTime == value) return;
                SetValue(StartTimeProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty EndTimeProperty =
            BindableProperty.Create(
                nameof(EndTime),
                typeof(NodaTime.LocalTime),
                typeof(FilterTimeView),
                defaultBindingMode: BindingMode.OneWay);

        public NodaTime.LocalTime EndTime
        {
            get { return (NodaTime.LocalTime)GetValue(EndTimeProperty); }
            set
            {
                // The same as StartTime, with the end value.
                if (EndTime == value) return;
                SetValue(EndTimeProperty, value);
                OnPropertyChanged();
            }
        }
    }
}
