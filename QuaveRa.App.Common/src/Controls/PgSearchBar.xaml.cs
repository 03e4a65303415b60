/*
 * A search box view built from a child entry named Entry and a cancel button named CancelButton.
 * It exposes styles, a background colour and a search command as bindable properties. Every text
 * change runs SearchCommand with the current text, and the cancel button is shown only while that
 * text is non-empty. The cancel button clears the text, which raises one more change and runs the
 * command with an empty string.
 */
namespace QuaveRa.App.Common.Controls
{
    using System.ComponentModel;
    using System.Windows.Input;

    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [DesignTimeVisible(true)]
    public partial class PgSearchBar : ContentView
    {
        public static readonly BindableProperty SvgStyleProperty = BindableProperty.Create(
            nameof(SvgStyle),
            typeof(Style),
            typeof(PgSearchBar),
            null,
            BindingMode.TwoWay);

        public static readonly BindableProperty EntryStyleProperty = BindableProperty.Create(
            nameof(EntryStyle),
            typeof(Style),
            typeof(PgSearchBar),
            null,
            BindingMode.TwoWay);

        /// <summary>
        /// The names match VisualElement's own BackgroundColor members, so this field and the
        /// property below hide the inherited ones; setting BackgroundColor through a PgSearchBar
        /// reference writes this property, not the base one.
        /// </summary>
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(
            nameof(BackgroundColor),
            typeof(Color),
            typeof(PgSearchBar),
            null,
            BindingMode.TwoWay);

        public Color BackgroundColor
        {
            get { return (Color)this.GetValue(BackgroundColorProperty); }
            set
            {
                if (this.BackgroundColor == value)
                {
                    return;
                }

                this.SetValue(BackgroundColorProperty, value);
                this.OnPropertyChanged(nameof(BackgroundColor));
            }
        }

        public Style SvgStyle
        {
            get { return (Style)this.GetValue(SvgStyleProperty); }
            set
            {
                if (object.Equals(this.SvgStyle, value))
                {
                    return;
                }

                this.SetValue(SvgStyleProperty, value);
                this.OnPropertyChanged(nameof(SvgStyle));
            }
        }

        public Style EntryStyle
        {
            get { return (Style)this.GetValue(EntryStyleProperty); }
            set
            {
                if (object.Equals(this.EntryStyle, value))
                {
                    return;
                }

                this.SetValue(EntryStyleProperty, value);
                this.OnPropertyChanged(nameof(EntryStyle));
            }
        }

        public static readonly BindableProperty SearchCommandProperty = BindableProperty.Create(
            nameof(SearchCommand),
            typeof(ICommand),
            typeof(PgSearchBar),
            null,
            BindingMode.TwoWay);

        public ICommand SearchCommand
        {
            get { return (ICommand)this.GetValue(SearchCommandProperty); }
            set
            {
                if (object.Equals(this.SearchCommand, value))
                {
                    return;
                }

                this.SetValue(SearchCommandProperty, value);
                this.OnPropertyChanged(nameof(SearchCommand));
            }
        }

        public PgSearchBar()
        {
            this.InitializeComponent();
            this.Entry.TextChanged += this.SearchTextChanged;
            this.CancelButton.Command = new Command(this.Cancel);
            // The binding context is set on Content rather than on this view. Bindings inside the
            // inner layout therefore resolve against this control, while a binding context given
            // to PgSearchBar by its parent still applies to the control's own bindable properties.
            this.Content.BindingContext = this;
        }

        private void SearchTextChanged(object sender, TextChangedEventArgs args)
        {
            // If the sender is not a PgEntry, the handler does nothing: neither the cancel button
            // visibility nor the command is updated.
            var entry = sender as PgEntry;
            if (entry != null)
            {
                this.CancelButton.IsVisible = !string.IsNullOrEmpty(entry.Text);
                // With no command set, typing only toggles the cancel button; CanExecute is not
                // consulted before Execute.
                this.SearchCommand?.Execute(entry.Text);
            }
        }

        private void Cancel()
        {
            // If the text was non-empty, this raises TextChanged, which hides the cancel button
            // and runs SearchCommand with an empty string.
            this.Entry.Text = string.Empty;
        }
    }
}
