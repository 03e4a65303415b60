/*
 * A content view that exposes a string id and two child views, left and right, as bindable
 * properties so callers can set them in XAML or through bindings.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class ListBookingView : ContentView
    {
        /// <summary>
        /// Default is null. Bindings and styles write through this field directly, bypassing the
        /// wrapper setter below.
        /// </summary>
        public static readonly BindableProperty AutomationIdProperty = BindableProperty.Create("AutomationId", typeof(string), typeof(ListBookingView), null);
        public string AutomationId
        {
            get => (string)GetValue(AutomationIdProperty);
            set
            {
                // An unchanged value returns early, so reassigning the same id raises no extra
                // notification.
                if (string.Equals(AutomationId, value))
                    return;
                SetValue(AutomationIdProperty, value);
                // With no argument, OnPropertyChanged uses the calling member's name, here
                // AutomationId.
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty LeftContentProperty = BindableProperty.Create("LeftContent", typeof(View), typeof(ListBookingView), null);
        public View LeftContent
        {
            get => (View) GetValue(LeftContentProperty);
            set {
                // Object.Equals is reference equality unless the view overrides it, so assigning
                // the same instance again does nothing.
                if (Equals(LeftContent, value))
                    return;
                SetValue(LeftContentProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty RightContentProperty = BindableProperty.Create("RightContent", typeof(View), typeof(ListBookingView), null);
        public View RightContent
        {
            get => (View) GetValue(RightContentProperty);
            set
            {
                if (Equals(RightContent, value))
                    return;
                SetValue(RightContentProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// InitializeComponent builds the XAML-defined layout.
        /// </summary>
        public ListBookingView()
        {
            InitializeComponent();
        }
    }
}
