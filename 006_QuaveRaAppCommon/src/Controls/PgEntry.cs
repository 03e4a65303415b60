using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    /// <summary>
    /// Entry with a validation line under it. IsValid and ErrorText describe the current value;
    /// a PgErrorMessagePresenter beside it shows the error texts. The content may be replaced in
    /// XAML (for example by a button that opens a picker).
    /// </summary>
    [DesignTimeVisible(true)]
    public class PgEntry : ContentView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text), typeof(string), typeof(PgEntry), null, BindingMode.TwoWay,
            propertyChanged: (bindable, oldvalue, newvalue) => ((PgEntry)bindable)._entry.Text = (string)newvalue);

        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(
            nameof(Placeholder), typeof(string), typeof(PgEntry), null,
            propertyChanged: (bindable, oldvalue, newvalue) => ((PgEntry)bindable)._entry.Placeholder = (string)newvalue);

        public static readonly BindableProperty KeyboardProperty = BindableProperty.Create(
            nameof(Keyboard), typeof(Keyboard), typeof(PgEntry), Keyboard.Default,
            propertyChanged: (bindable, oldvalue, newvalue) => ((PgEntry)bindable)._entry.Keyboard = (Keyboard)newvalue);

        public static readonly BindableProperty IsValidProperty = BindableProperty.Create(
            nameof(IsValid), typeof(bool), typeof(PgEntry), true, BindingMode.TwoWay);

        public static readonly BindableProperty ErrorTextProperty = BindableProperty.Create(
            nameof(ErrorText), typeof(string), typeof(PgEntry));

        public static readonly BindableProperty ValidationViewColorProperty = BindableProperty.Create(
            nameof(ValidationViewColor), typeof(Color), typeof(PgEntry), Color.Default,
            propertyChanged: (bindable, oldvalue, newvalue) => ((PgEntry)bindable)._validationView.Color = (Color)newvalue);

        private readonly Entry _entry;
        private readonly BoxView _validationView;

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public PgEntry()
        {
            _entry = new Entry();
            _entry.TextChanged += Entry_TextChanged;
            _validationView = new BoxView { HeightRequest = 1 };

            var layout = new PgStackLayout { Spacing = 0 };
            layout.Children.Add(_entry);
            layout.Children.Add(_validationView);
            Content = layout;
        }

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

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set
            {
                if (string.Equals(Placeholder, value, StringComparison.Ordinal))
                    return;
                SetValue(PlaceholderProperty, value);
                OnPropertyChanged();
            }
        }

        public Keyboard Keyboard
        {
            get => (Keyboard)GetValue(KeyboardProperty);
            set
            {
                if (Equals(Keyboard, value))
                    return;
                SetValue(KeyboardProperty, value);
                OnPropertyChanged();
            }
        }

        public bool IsValid
        {
            get => (bool)GetValue(IsValidProperty);
            set
            {
                if (IsValid == value)
                    return;
                SetValue(IsValidProperty, value);
                OnPropertyChanged();
            }
        }

        public string ErrorText
        {
            get => (string)GetValue(ErrorTextProperty);
            set
            {
                if (string.Equals(ErrorText, value, StringComparison.Ordinal))
                    return;
                SetValue(ErrorTextProperty, value);
                OnPropertyChanged();
            }
        }

        public Color ValidationViewColor
        {
            get => (Color)GetValue(ValidationViewColorProperty);
            set
            {
                if (ValidationViewColor == value)
                    return;
                SetValue(ValidationViewColorProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Typing writes the text back to Text (and so to a TwoWay binding), then raises
        /// TextChanged with this control as the sender.
        /// </summary>
        private void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            Text = e.NewTextValue;
            TextChanged?.Invoke(this, e);
        }
    }
}
