/*
 * A ContentView icon button whose XAML content takes the control itself as its binding context and
 * reads the bindable properties declared here for size, colours, font, text, image and command.
 * The constructor gives ContainerView two commands. One fires on press-state changes and switches
 * PresentedColour between SelectedColour and transparent. The other runs SelectedCommand with
 * CommandParameter when CanExecute allows. Each CLR setter returns early on an equal value, then
 * calls SetValue and OnPropertyChanged; the string setters compare ignoring case. Values set
 * through a binding or SetValue go straight to the bindable property and skip these setters.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Common.Controls
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class PgIconButton : ContentView
    {
        /// <summary>
        /// Stored and raised like the other properties, but nothing in this class reads TrackingId.
        /// </summary>
        public static readonly BindableProperty TrackingIdProperty =
            BindableProperty.Create(
                nameof(TrackingId),
                typeof(string),
                typeof(PgIconButton));

        public static readonly BindableProperty ButtonPaddingProperty =
            BindableProperty.Create(
                nameof(ButtonPadding),
                typeof(int),
                typeof(PgIconButton));

        public static readonly BindableProperty ButtonHeightProperty =
            BindableProperty.Create(
                nameof(ButtonHeight),
                typeof(int),
                typeof(PgIconButton));

        public static readonly BindableProperty ImageSizeProperty =
            BindableProperty.Create(
                nameof(ImageSize),
                typeof(int),
                typeof(PgIconButton));

        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(
                nameof(CornerRadius),
                typeof(int),
                typeof(PgIconButton));

        public static readonly BindableProperty ImageMarginProperty =
            BindableProperty.Create(
                nameof(ImageMargin),
                typeof(Thickness),
                typeof(PgIconButton));

        public static readonly BindableProperty AnimatedScaleProperty =
            BindableProperty.Create(
                nameof(AnimatedScale),
                typeof(int),
                typeof(PgIconButton));

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(
                nameof(FontSize),
                typeof(double),
                typeof(PgIconButton));

        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(
                nameof(FontFamily),
                typeof(string),
                typeof(PgIconButton));

        /// <summary>
        /// Holds the colour for the current press state; the constructor starts it transparent and
        /// ButtonStateChanged rewrites it on every press or release.
        /// </summary>
        public static readonly BindableProperty PresentedColourProperty =
            BindableProperty.Create(
                nameof(PresentedColour),
                typeof(Color),
                typeof(PgIconButton),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty TextColourProperty =
            BindableProperty.Create(
                nameof(TextColour),
                typeof(Color),
                typeof(PgIconButton),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty BorderColourProperty =
            BindableProperty.Create(
                nameof(BorderColour),
                typeof(Color),
                typeof(PgIconButton),
                defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty SelectedColourProperty =
            BindableProperty.Create(
                nameof(SelectedColour),
                typeof(Color),
                typeof(PgIconButton),
                defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// Run by ButtonPressed, which passes CommandParameter to both CanExecute and Execute.
        /// </summary>
        public static readonly BindableProperty SelectedCommandProperty =
            BindableProperty.Create(
                nameof(SelectedCommand),
                typeof(ICommand),
                typeof(PgIconButton));

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(
                nameof(Text),
                typeof(string),
                typeof(PgIconButton));

        /// <summary>
        /// Registered under the name of Source, not Image; XAML looks up the field SourceProperty,
        /// so that field refers to the same property.
        /// </summary>
        public static readonly BindableProperty ImageProperty =
            BindableProperty.Create(
                nameof(Source),
                typeof(string),
                typeof(PgIconButton));
        public static readonly BindableProperty SourceProperty = ImageProperty;

        /// <summary>
        /// Typed as string, so a command bound here always receives a string or null as its
        /// parameter.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(
                nameof(CommandParameter),
                typeof(string),
                typeof(PgIconButton));

        public PgIconButton()
        {
            InitializeComponent();
            // Only the inner content gets the control as its context, so the XAML bindings resolve
            // against these properties. The control's own BindingContext is still inherited from
            // its parent, so bindings a page sets on PgIconButton keep using the page's view
            // model.
            Content.BindingContext = this;
            // ButtonStateChanged casts its parameter to bool, so this command must be executed
            // with a boxed bool; any other value, null included, throws an invalid cast.
            ContainerView.ButtonStateChangedCommand = new Command(ButtonStateChanged);
            // Presses go through ButtonPressed rather than straight to SelectedCommand, so the
            // bound command can be replaced or cleared at any time.
            ContainerView.Command = new Command(ButtonPressed);
            // Matches what ButtonStateChanged(false) produces, so the button looks released before
            // any press happens.
            PresentedColour = Color.Transparent;
        }

        /// <summary>
        /// The argument from ContainerView is ignored. A null SelectedCommand, or CanExecute
        /// returning false, makes the press do nothing.
        /// </summary>
        private void ButtonPressed(object obj)
        {
            if (SelectedCommand != null && SelectedCommand.CanExecute(CommandParameter))
            {
                SelectedCommand.Execute(CommandParameter);
            }
        }

        private void ButtonStateChanged(object pressed)
        {
            // For example, true shows SelectedColour and false shows Color.Transparent. Whatever
            // SelectedColour held before is not used again after release.
            PresentedColour = (bool)pressed ? SelectedColour : Color.Transparent;
        }

        public Color PresentedColour
        {
            get => (Color)GetValue(PresentedColourProperty);
            set
            {
                // An equal colour returns before SetValue, so no change notification is raised.
                // Every setter below follows the same early-return pattern.
                if (PresentedColour == value)
                {
                    return;
                }
                SetValue(PresentedColourProperty, value);
                OnPropertyChanged();
            }
        }

        public Color SelectedColour
        {
            get => (Color)GetValue(SelectedColourProperty);
            set
            {
                if (SelectedColour == value)
                {
                    return;
                }

                SetValue(SelectedColourProperty, value);
                OnPropertyChanged();
            }
        }

        public Color BorderColour
        {
            get => (Color)GetValue(BorderColourProperty);
            set
            {
                if (BorderColour == value)
                {
                    return;
                }

                SetValue(BorderColourProperty, value);
                OnPropertyChanged();
            }
        }

        public string TrackingId
        {
            get => (string)GetValue(TrackingIdProperty);
            set
            {
                // The comparison ignores case, so changing "abc" to "ABC" is dropped and the old
                // casing stays stored.
                if (string.Equals(TrackingId, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                SetValue(TrackingIdProperty, value);
                OnPropertyChanged();
            }
        }

        public int AnimatedScale
        {
            get => (int)GetValue(AnimatedScaleProperty);
            set
            {
                if (AnimatedScale == value)
                {
                    return;
                }
                SetValue(AnimatedScaleProperty, value);
                OnPropertyChanged();
            }
        }

        public int CornerRadius
        {
            get => (int)GetValue(CornerRadiusProperty);
            set
            {
                if (CornerRadius == value)
                {
                    return;
                }

                SetValue(CornerRadiusProperty, value);
                OnPropertyChanged();
            }
        }

        public int ImageSize
        {
            get => (int)GetValue(ImageSizeProperty);
            set
            {
                if (ImageSize == value)
                {
                    return;
                }

                SetValue(ImageSizeProperty, value);
                OnPropertyChanged();
            }
        }

        public int ButtonPadding
        {
            get=> (int)GetValue(ButtonPaddingProperty);
            set
            {
                if (ButtonPadding == value)
                {
                    return;
                }

                SetValue(ButtonPaddingProperty, value);
                OnPropertyChanged();
            }
        }

        public int ButtonHeight
        {
            get => (int)GetValue(ButtonHeightProperty);
            set
            {
                if (ButtonHeight == value)
                {
                    return;
                }

                SetValue(ButtonHeightProperty, value);
                OnPropertyChanged();
            }
        }

        public Thickness ImageMargin
        {
            get => (Thickness)GetValue(ImageMarginProperty);
            set
            {
                if (ImageMargin == value)
                {
                    return;
                }

                SetValue(ImageMarginProperty, value);
                OnPropertyChanged();
            }
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set
            {
                // The stored text is upper case, so the comparison ignores case. With "SAVE"
                // stored, setting "save" returns early, while setting "Send" stores "SEND".
                // Setting null when null is already stored also returns early.
                if (string.Equals(Text, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                // Upper-casing happens only here. A binding that writes TextProperty directly
                // stores the text with its casing unchanged.
                SetValue(TextProperty, value?.ToUpperInvariant());
                OnPropertyChanged();
            }
        }

        public string Source
        {
            // Reads ImageProperty, which is the same object as SourceProperty, so a binding on
            // either name shows up here.
            get => (string)GetValue(ImageProperty);
            set
            {
                // A path that differs only in letter case counts as unchanged and is not stored.
                if (string.Equals(Source, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                SetValue(ImageProperty, value);
                OnPropertyChanged();
            }
        }

        public string CommandParameter
        {
            get => (string)GetValue(CommandParameterProperty);
            set
            {
                // Parameters differing only in case are treated as equal, so the command keeps
                // receiving the earlier casing.
                if (string.Equals(CommandParameter, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                SetValue(CommandParameterProperty, value);
                OnPropertyChanged();
            }
        }

        public ICommand SelectedCommand
        {
            get => (ICommand)GetValue(SelectedCommandProperty);
            set
            {
                // object.Equals falls back to reference equality unless the command type overrides
                // it. Assigning the same command instance, or null over null, returns early.
                if (Equals(SelectedCommand, value))
                {
                    return;
                }

                SetValue(SelectedCommandProperty, value);
                OnPropertyChanged();
            }
        }

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set
            {
                // Exact double comparison, so values that differ only by rounding still count as a
                // change.
                if (FontSize == value)
                {
                    return;
                }

                SetValue(FontSizeProperty, value);
                OnPropertyChanged();
            }
        }

        public string FontFamily
        {
            get => (string)GetValue(FontFamilyProperty);
            set
            {
                // Font names that differ only in case are treated as the same, so the earlier
                // casing is kept.
                if (string.Equals(FontFamily, value, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                SetValue(FontFamilyProperty, value);
                OnPropertyChanged();
            }
        }

        public Color TextColour
        {
            get => (Color)GetValue(TextColourProperty);
            set
            {
                if (TextColour == value)
                {
                    return;
                }

                SetValue(TextColourProperty, value);
                OnPropertyChanged();
            }
        }
    }
}
