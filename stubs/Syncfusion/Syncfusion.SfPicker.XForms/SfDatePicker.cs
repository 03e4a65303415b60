// Stands in for Syncfusion's SfDatePicker: a date picker dialog, opened by IsOpen, holding the selected date and its bounds.
using System;
using Xamarin.Forms;

namespace Syncfusion.XForms.Pickers
{
    public class DateChangedEventArgs : EventArgs
    {
        public DateChangedEventArgs(object oldValue)
        {
            OldValue = oldValue;
        }

        /// <summary>The date selected before the change.</summary>
        public object OldValue { get; }
    }

    /// <summary>
    /// While IsOpen it shows the selected date; the wheels a user turns on a device are the renderer's. Date is the
    /// selected date as the code sets it, SelectedDate the same value as the XAML binds it.
    /// </summary>
    public class SfDatePicker : ContentView
    {
        public static readonly BindableProperty SelectedDateProperty = BindableProperty.Create(
            nameof(SelectedDate), typeof(DateTime?), typeof(SfDatePicker), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfDatePicker)b).ShowDate());

        public static readonly BindableProperty MinimumDateProperty = BindableProperty.Create(
            nameof(MinimumDate), typeof(DateTime), typeof(SfDatePicker), DateTime.MinValue);

        public static readonly BindableProperty MaximumDateProperty = BindableProperty.Create(
            nameof(MaximumDate), typeof(DateTime), typeof(SfDatePicker), DateTime.MaxValue);

        public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(
            nameof(IsOpen), typeof(bool), typeof(SfDatePicker), false, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SfDatePicker)b).ShowDate());

        public static readonly BindableProperty ShowHeaderProperty = BindableProperty.Create(
            nameof(ShowHeader), typeof(bool), typeof(SfDatePicker), true);

        public static readonly BindableProperty ShowFooterProperty = BindableProperty.Create(
            nameof(ShowFooter), typeof(bool), typeof(SfDatePicker), true);

        private readonly Label _dateLabel = new Label { IsVisible = false, HorizontalTextAlignment = TextAlignment.Center };

        public SfDatePicker()
        {
            Content = _dateLabel;
        }

        public DateTime? SelectedDate
        {
            get => (DateTime?)GetValue(SelectedDateProperty);
            set => SetValue(SelectedDateProperty, value);
        }

        public DateTime Date
        {
            get => SelectedDate ?? DateTime.Today;
            set => SelectedDate = value;
        }

        public DateTime MinimumDate
        {
            get => (DateTime)GetValue(MinimumDateProperty);
            set => SetValue(MinimumDateProperty, value);
        }

        public DateTime MaximumDate
        {
            get => (DateTime)GetValue(MaximumDateProperty);
            set => SetValue(MaximumDateProperty, value);
        }

        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        public bool ShowHeader
        {
            get => (bool)GetValue(ShowHeaderProperty);
            set => SetValue(ShowHeaderProperty, value);
        }

        public bool ShowFooter
        {
            get => (bool)GetValue(ShowFooterProperty);
            set => SetValue(ShowFooterProperty, value);
        }

        private void ShowDate()
        {
            _dateLabel.IsVisible = IsOpen;
            _dateLabel.Text = Date.ToString("D");
        }
    }
}
