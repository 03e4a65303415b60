/*
 * Keeps a NodaTime LocalTime in step with the picker's TimeSpan Time, so views can bind to a
 * LocalTime. Changes to Time reach NodaTimeLocalTime through the PropertyChanged handler, and
 * incoming LocalTime values reach Time through the setter. The public UpdatingFromUI flag tells
 * the setter which direction is running, so Time is not written back while it is the source.
 */
using System;
using System.ComponentModel;
using NodaTime;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    // this control allows to bind to a nodatimeLocalTime property
    [DesignTimeVisible(true)]
    public class PgTimePicker : TimePicker
    {
        public bool UpdatingFromUI;

        public PgTimePicker()
        {
            PropertyChanged += PgTimePicker_PropertyChanged;
        }

        private void PgTimePicker_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != TimeProperty.PropertyName)
            {
                return;
            }

            try
            {
                UpdatingFromUI = true;
                // Only hours and minutes are copied; for example, a Time of 09:30:45 becomes
                // LocalTime 09:30.
                NodaTimeLocalTime = new LocalTime(Time.Hours, Time.Minutes);
            }
            finally
            {
                UpdatingFromUI = false;
            }
        }

        public static readonly BindableProperty NodaTimeLocalTimeProperty =
            BindableProperty.Create(
                nameof(NodaTimeLocalTime),
                typeof(LocalTime),
                typeof(PgTimePicker),
                new LocalTime(12, 00),
                BindingMode.TwoWay,
                propertyChanging: NodaTimeLocalTimeChanging);

        private static void NodaTimeLocalTimeChanging(object bindable, object oldValue, object newValue)
        {
            if (!(bindable is PgTimePicker picker))
            {
                return;
            }

            var timeSpanValue = (LocalTime)newValue;

            try
            {
                // Clearing the flag makes the setter copy the incoming value into Time.
                picker.UpdatingFromUI = false;
                picker.NodaTimeLocalTime = timeSpanValue;
            }
            finally
            {
                picker.UpdatingFromUI = true;
            }
        }

        public LocalTime NodaTimeLocalTime
        {
            get => (LocalTime)GetValue(NodaTimeLocalTimeProperty);

            set
            {
                if (NodaTimeLocalTime == value)
                {
                    return;
                }

                if (!UpdatingFromUI)
                {
                    // Seconds are always set to zero here.
                    Time = new TimeSpan(value.Hour, value.Minute, 0);
                }

                SetValue(NodaTimeLocalTimeProperty, value);
                OnPropertyChanged();
            }
        }
    }
}
