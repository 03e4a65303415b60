/*
 * A tappable filter item whose bindable Command, CommandParameter and Text values are forwarded by
 * their change callbacks to the ItemTapRecognizer and ItemLabel children built from XAML. Setters
 * skip equal values before storing and notifying. The callbacks ignore null (or wrong-typed)
 * values, so clearing a property leaves the child holding its previous command, parameter or text.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Filters.ContentViews
{
    public partial class FilterItemView : ContentView
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create("Command", typeof(System.Windows.Input.ICommand), typeof(FilterMenuView), null,
                BindingMode.OneWay, null, CommandPropertyChanged);

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create("CommandParameter", typeof(object), typeof(FilterMenuView), null, BindingMode.OneWay, null, CommandParameterPropertyChanged);


        public static readonly BindableProperty TextProperty =
            BindableProperty.Create("Text", typeof(string), typeof(FilterMenuView), null, BindingMode.OneWay, null, TextPropertyChanged);

        public FilterItemView()
        {
            // Builds ItemTapRecognizer and ItemLabel, which every change callback dereferences, so
            // it has to run before any property is set.
            InitializeComponent();
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);

            set
            {
                // Setting the same command again returns early, with no store and no change
                // notification.
                if (Equals(Command, value))
                    return;
                SetValue(CommandProperty, value);

                OnPropertyChanged();
            }
        }
        private static void CommandPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // A null command fails this type test, so the recognizer keeps whatever command it
            // had.
            if (newvalue is ICommand commmand)
            {
                var view = (FilterItemView)bindable;
                view.ItemTapRecognizer.Command = commmand;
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
        private static void CommandParameterPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // Null is skipped, so a parameter can be replaced but never cleared from the
            // recognizer.
            if (newvalue != null)
            {
                var view = (FilterItemView)bindable;
                view.ItemTapRecognizer.CommandParameter = newvalue;
            }
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);

            set
            {
                // Ordinal comparison is case-sensitive: changing "All" to "all" counts as a change
                // and is stored.
                if (string.Equals(this.Text, value, StringComparison.Ordinal))
                    return;
                SetValue(TextProperty, value);
                OnPropertyChanged();
            }
        }    
        
        private static void TextPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // Null text fails the pattern, so the label keeps its last text.
            if (newvalue is string textValue)
            {
                var view = (FilterItemView)bindable;
                view.ItemLabel.Text = textValue;
            }
        }
    }
}
