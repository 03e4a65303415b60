/*
 * Displays one member's scheduled activity and can grey it out. Setting Details passes the
 * activity to DetailsContainer as its binding context, and setting Unavailable turns that
 * container's enabled state on or off. Both properties share the same flow: the setter skips equal
 * values, then SetValue fires a static callback that updates the container.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Bookings.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class CellSlotDetailsContentView
    {
        /// <summary>
        /// Two-way binding lets changes made in the view flow back to the bound source.
        /// </summary>
        public static readonly BindableProperty DetailsProperty =
            BindableProperty.Create(nameof(Details), typeof(AppModels.Bookings.MemberScheduledActivity), typeof(CellSlotDetailsContentView), null, BindingMode.TwoWay, propertyChanged: DetailsPropertyChanged);

        public AppModels.Bookings.MemberScheduledActivity Details
        {
            get => (AppModels.Bookings.MemberScheduledActivity)GetValue(DetailsProperty);
            set
            {
                // Equals treats two nulls as equal, so re-assigning the same activity or null does
                // nothing.
                if (Equals(Details, value))
                    return;

                SetValue(DetailsProperty, value);
                OnPropertyChanged();
            }

        }

        private static void DetailsPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (bindable is CellSlotDetailsContentView cellSlotDetailsContentView)
            {
                // Child bindings inside the container resolve against the new activity; null
                // leaves them with no source.
                cellSlotDetailsContentView.DetailsContainer.BindingContext = newvalue;
            }
        }

        public static readonly BindableProperty UnavailableProperty =
             BindableProperty.Create(
                nameof(Unavailable),
                typeof(bool),
                typeof(CellSlotDetailsContentView),
                null,
                BindingMode.TwoWay,
                propertyChanged: UnavailablePropertyChanged);

        public bool Unavailable
        {
            get => (bool)GetValue(UnavailableProperty);
            set
            {
                if (Unavailable == value)
                    return;

                SetValue(UnavailableProperty, value);
                OnPropertyChanged();
            }
        }

        private static void UnavailablePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // Values that are not bool are ignored and leave the container unchanged.
            if (newvalue is bool unavailable && bindable is CellSlotDetailsContentView ctrl)
            {
                // For example, Unavailable = true sets IsEnabled to false and blocks input to the
                // details.
                ctrl.DetailsContainer.IsEnabled = !unavailable;
            }
        }
        public CellSlotDetailsContentView()
        {
            // Builds the XAML tree, including DetailsContainer, which both callbacks use.
            InitializeComponent();
        }
    }
}
