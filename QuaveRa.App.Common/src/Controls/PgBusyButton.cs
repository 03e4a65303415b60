/*
 * Wraps a PgButton and an ActivityIndicator in one grid cell, so the indicator sits over the
 * button. Text, IsBusy, TrackingId and ActivityIndicatorStyle share OnStateChanged, which
 * recomputes the inner views from the current values of all four. Command and CommandParameter are
 * read only when the inner button is clicked. The command is not handed to the inner button, so
 * this control decides at each tap whether it runs.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    /// <summary>
    /// A button that, while IsBusy is true, hides its text, ignores taps and shows an activity
    /// indicator in its place.
    /// </summary>
    [DesignTimeVisible(true)]
    public class PgBusyButton : ContentView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(PgBusyButton), null, propertyChanged: OnStateChanged);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(PgBusyButton));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(PgBusyButton));

        public static readonly BindableProperty IsBusyProperty =
            BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(PgBusyButton), false, propertyChanged: OnStateChanged);

        public static readonly BindableProperty TrackingIdProperty =
            BindableProperty.Create(nameof(TrackingId), typeof(string), typeof(PgBusyButton), null, propertyChanged: OnStateChanged);

        public static readonly BindableProperty ActivityIndicatorStyleProperty =
            BindableProperty.Create(nameof(ActivityIndicatorStyle), typeof(Style), typeof(PgBusyButton), null, propertyChanged: OnStateChanged);

        private readonly PgButton _button;
        private readonly ActivityIndicator _activityIndicator;

        public PgBusyButton()
        {
            _button = new PgButton();
            // Subscribed after PgButton's own tracking handler, so a tap is tracked first, and is
            // tracked even while busy.
            _button.Clicked += Button_Clicked;
            // InputTransparent lets taps on the indicator reach the button underneath, where
            // Button_Clicked ignores them while busy. The indicator starts hidden and stopped,
            // matching IsBusy's default of false.
            _activityIndicator = new ActivityIndicator
            {
                IsRunning = false,
                IsVisible = false,
                InputTransparent = true,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };

            var grid = new PgGrid();
            grid.Children.Add(_button);
            grid.Children.Add(_activityIndicator);
            Content = grid;
        }

        /// <summary>
        /// Like the other setters, this one returns early on an equal value. The propertyChanged
        /// callback fires from SetValue, so bindings that bypass this setter still update the inner
        /// views.
        /// </summary>
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set
            {
                if (string.Equals(Text, value, StringComparison.Ordinal))
                    return;
                SetValue(TextProperty, value);
                OnPropertyChanged();
            }
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set
            {
                if (Equals(Command, value))
                    return;
                SetValue(CommandProperty, value);
                OnPropertyChanged();
            }
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set
            {
                if (Equals(CommandParameter, value))
                    return;
                SetValue(CommandParameterProperty, value);
                OnPropertyChanged();
            }
        }

        public bool IsBusy
        {
            get => (bool)GetValue(IsBusyProperty);
            set
            {
                if (IsBusy == value)
                    return;
                SetValue(IsBusyProperty, value);
                OnPropertyChanged();
            }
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

        public Style ActivityIndicatorStyle
        {
            get => (Style)GetValue(ActivityIndicatorStyleProperty);
            set
            {
                if (Equals(ActivityIndicatorStyle, value))
                    return;
                SetValue(ActivityIndicatorStyleProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Taps while busy are ignored, so a running command is not started twice.
        /// </summary>
        private void Button_Clicked(object sender, EventArgs e)
        {
            if (IsBusy)
                return;

            // CanExecute is checked on each tap; nothing here disables the button when it returns
            // false, and the tap just does nothing.
            if (Command != null && Command.CanExecute(CommandParameter))
                Command.Execute(CommandParameter);
        }

        private static void OnStateChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var view = (PgBusyButton)bindable;
            // While busy the inner text is blanked, but Text itself keeps its value and shows
            // again once IsBusy turns false.
            view._button.Text = view.IsBusy ? string.Empty : view.Text;
            // AutomationId is read only here, so it reaches the inner button when one of the four
            // registered properties changes.
            view._button.TrackingId = view.TrackingId ?? view.AutomationId;
            view._activityIndicator.IsVisible = view.IsBusy;
            view._activityIndicator.IsRunning = view.IsBusy;
            // A null style leaves the indicator's current style in place rather than clearing it.
            if (view.ActivityIndicatorStyle != null)
                view._activityIndicator.Style = view.ActivityIndicatorStyle;
        }
    }
}
