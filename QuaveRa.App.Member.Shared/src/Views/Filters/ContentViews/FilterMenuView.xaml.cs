/*
 * A menu entry view whose four bindable properties pass each new value on to child controls:
 * Command goes to MenuTapRecognizer, and Text, FormattedText and TextColor go to MenuLabel. Each
 * CLR wrapper checks equality before calling SetValue. Each static propertyChanged callback then
 * casts the bindable back to the view and writes into the child. The callbacks dereference
 * MenuLabel and MenuTapRecognizer, so they depend on InitializeComponent having run in the
 * constructor.
 */
#region

using System;
using System.Windows.Input;
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

#endregion

namespace QuaveRa.App.Member.Shared.Views.Filters.ContentViews
{
    public partial class FilterMenuView : ContentView
    {
        /// <summary>
        /// The callback copies only non-null commands, so setting Command back to null leaves the
        /// tap recognizer holding the previous command.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(
                propertyName: nameof(Command),
                returnType: typeof(ICommand),
                declaringType: typeof(FilterMenuView),
                defaultValue: default(ICommand),
                defaultBindingMode: BindingMode.OneWay,
                validateValue: null,
                propertyChanged: CommandPropertyChanged);

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(
                propertyName: nameof(Text),
                returnType: typeof(string),
                declaringType: typeof(FilterMenuView),
                defaultValue: default(string),
                defaultBindingMode: BindingMode.OneWay,
                validateValue: null,
                propertyChanged: TextPropertyChanged);

        public static readonly BindableProperty FormattedTextProperty =
            BindableProperty.Create(
                propertyName: nameof(FormattedText),
                returnType: typeof(FormattedString),
                declaringType: typeof(FilterMenuView),
                defaultValue: default(FormattedString),
                defaultBindingMode: BindingMode.OneWay,
                validateValue: null,
                propertyChanged: FormattedTextPropertyChanged);

        /// <summary>
        /// Setting a color goes through the TextColor wrapper, which compares it with the current
        /// value first, and the callback copies it to MenuLabel.
        /// </summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(
                propertyName: nameof(TextColor),
                returnType: typeof(Xamarin.Forms.Color),
                declaringType: typeof(FilterMenuView),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay,
                validateValue: null,
                propertyChanged: TextColorPropertyChanged);

        public FilterMenuView()
        {
            // Must run first: it builds the MenuLabel and MenuTapRecognizer children that every
            // propertyChanged callback writes into.
            InitializeComponent();
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set
            {
                // When the command is unchanged, this returns early and skips both SetValue and
                // the explicit OnPropertyChanged.
                if (Equals(Command, value))
                {
                    return;
                }

                SetValue(CommandProperty, value);
                OnPropertyChanged(nameof(Command));
            }
        }

        static void CommandPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (newvalue is ICommand command)
            {
                var self = (FilterMenuView)bindable;
                self.MenuTapRecognizer.Command = command;
            }
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set
            {
                // The comparison is ordinal and case-sensitive, so changing "abc" to "Abc" counts
                // as a change and reaches the label.
                if (string.Equals(Text, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(TextProperty, value);
                OnPropertyChanged(nameof(Text));
            }
        }

        static void TextPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // A null value fails this pattern match, so the label keeps its last text.
            // FormattedText behaves differently and does forward null.
            if (newvalue is string text)
            {
                var self = (FilterMenuView)bindable;
                self.MenuLabel.Text = text;
            }
        }

        public FormattedString FormattedText
        {
            get => (FormattedString)GetValue(FormattedTextProperty);
            set
            {
                if (Equals(FormattedText, value))
                {
                    return;
                }

                SetValue(FormattedTextProperty, value);
                OnPropertyChanged(nameof(FormattedText));
            }
        }

        static void FormattedTextPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // A null value is forwarded too, so the label's previous formatted text is cleared.
            if (newvalue == null || newvalue is FormattedString)
            {
                var self = (FilterMenuView)bindable;
                // When newvalue is null, the cast yields null rather than throwing, so the label's
                // formatted text is cleared.
                self.MenuLabel.FormattedText = (FormattedString)newvalue;
            }
        }

        public Xamarin.Forms.Color TextColor
        {
            get => (Xamarin.Forms.Color)GetValue(TextColorProperty);
            set
            {
                // Color is compared by value, so an equal color that arrives from a different
                // source does not trigger an update.
                if (TextColor == value)
                {
                    return;
                }

                SetValue(TextColorProperty, value);
                OnPropertyChanged(nameof(TextColor));
            }
        }

        static void TextColorPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // The boxed Color is unboxed by this pattern match, and any non-Color value is
            // ignored.
            if (newvalue is Xamarin.Forms.Color textColor)
            {
                var self = (FilterMenuView)bindable;
                self.MenuLabel.TextColor = textColor;
            }
        }
    }
}
