/*
 * Subscribes its own Clicked handler in the constructor, and that handler calls
 * TrackingAppCenterService.TrackInteractionStatic with the runtime type name. Subclasses are
 * therefore reported under their own names.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    /// <summary>
    /// Button whose taps are tracked under TrackingId (or AutomationId), and which carries an
    /// IsSelected state that styles and triggers can read.
    /// </summary>
    [DesignTimeVisible(true)]
    public class PgButton : Button
    {
        public static readonly BindableProperty TrackingIdProperty =
            BindableProperty.Create(nameof(TrackingId), typeof(string), typeof(PgButton));

        public static readonly BindableProperty IsSelectedProperty =
            BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(PgButton), false);

        public PgButton()
        {
            // Subscribed in the constructor, so it runs before any handlers that users of the
            // button add later.
            Clicked += Button_Clicked;
        }

        public string TrackingId
        {
            get => (string)GetValue(TrackingIdProperty);
            set
            {
                if (string.Equals(TrackingId, value, StringComparison.Ordinal))
                    return;
                SetValue(TrackingIdProperty, value);
                OnPropertyChanged();
            }
        }

        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set
            {
                // An equal value returns early; IsSelected has no change callback of its own.
                if (IsSelected == value)
                    return;
                SetValue(IsSelectedProperty, value);
                OnPropertyChanged();
            }
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            // The id is read at click time, so a TrackingId set after construction is used, and a
            // null TrackingId falls back to AutomationId.
            QuaveRa.App.Common.Services.TrackingAppCenterService.TrackInteractionStatic(GetType().Name, "Button_Clicked", TrackingId ?? AutomationId);
        }
    }
}
