/*
 * Shows a notification tile whose message, frame style, text style and info-icon color are
 * bindable properties that its XAML content binds to. Each property binds two-way by default. The
 * constructor makes the inner content bind to the view itself, so the markup reads these
 * properties rather than the parent's data.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.AppNotifications
{
    public partial class BasicNotificationView : ContentView
    {
        /// <summary>
        /// Two-way by default, so a parent binding on Message also receives values set from inside
        /// this view.
        /// </summary>
        public static readonly BindableProperty MessageProperty
            = BindableProperty.Create(
                nameof(Message),
                typeof(string),
                typeof(BasicNotificationView),
                null,
                BindingMode.TwoWay);

        public string Message
        {
            get => (string)GetValue(MessageProperty);
            set
            {
                // Equal values are skipped here, but bindings and XAML set the value through
                // SetValue directly and never run this setter.
                if (Message == value) return;

                SetValue(MessageProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty FrameStyleProperty
            = BindableProperty.Create(
                nameof(FrameStyle),
                typeof(Style),
                typeof(BasicNotificationView),
                null,
                BindingMode.TwoWay);

        public Style FrameStyle
        {
            get => (Style)GetValue(FrameStyleProperty);
            set
            {
                if (Equals(FrameStyle, value)) return;

                SetValue(FrameStyleProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty TextStyleProperty
            = BindableProperty.Create(
                nameof(TextStyle),
                typeof(Style),
                typeof(BasicNotificationView),
                null,
                BindingMode.TwoWay);

        public Style TextStyle
        {
            get => (Style)GetValue(TextStyleProperty);
            set
            {
                if (Equals(TextStyle, value)) return;

                SetValue(TextStyleProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty InfoIconColorProperty
            = BindableProperty.Create(
                nameof(InfoIconColor),
                typeof(Color),
                typeof(BasicNotificationView),
                null,
                BindingMode.TwoWay);

        public Color InfoIconColor
        {
            get => (Color)GetValue(InfoIconColorProperty);
            set
            {
                if (InfoIconColor == value) return;

                SetValue(InfoIconColorProperty, value);
                OnPropertyChanged();
            }
        }

        public BasicNotificationView()
        {
            InitializeComponent();
            // The context is set on Content, not on the view itself, so the view's own
            // BindingContext is still inherited from the parent and bindings placed on these
            // properties resolve against the parent's data.
            Content.BindingContext = this;
        }
    }
}
