/*
 * A day-selector scroll view that can be switched between an active state and a dimmed,
 * non-interactive state through one bindable IsDisplayed flag. Setting the flag, whether directly
 * or by binding, runs a static change callback that updates input transparency, enabled state and
 * opacity together.
 */
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.GymBusyness.ContentViews
{
    public partial class DaySelectorContentView : PgScrollView
    {
        private const double DisplayedOpacity = 1;
        private const double NotDisplayedOpacity = 0.5;

        /// <summary>
        /// Defaults to true, so a new view starts fully visible and interactive.
        /// </summary>
        public static readonly BindableProperty IsDisplayedProperty = BindableProperty.Create(
            nameof(IsDisplayed),
            typeof(bool),
            typeof(DaySelectorContentView),
            true,
            BindingMode.OneWay,
            null,
            IsDisplayedPropertyChanged);

        public bool IsDisplayed
        {
            get => (bool) GetValue(IsDisplayedProperty);

            set
            {
                // Returning early avoids a redundant SetValue and property-changed notification
                // when the value is unchanged.
                if (IsDisplayed == value)
                {
                    return;
                }

                SetValue(IsDisplayedProperty, value);
                OnPropertyChanged();
            }
        }

        public DaySelectorContentView()
        {
            InitializeComponent();
        }

        static void IsDisplayedPropertyChanged(
            BindableObject bindable,
            object oldvalue,
            object newvalue)
        {
            // Ignores the change unless the sender is this view type and the new value is a bool.
            if (!(bindable is DaySelectorContentView selectorView)
                || !(newvalue is bool showing))
            {
                return;
            }

            selectorView.InputTransparent = !showing;
            // The Container element is made input-transparent as well as the view itself, so
            // touches on the dimmed selector are not handled.
            selectorView.Container.InputTransparent = !showing;
            selectorView.IsEnabled = showing;
            selectorView.Opacity = showing ? DisplayedOpacity : NotDisplayedOpacity;
        }
    }
}
