/*
 * Holds a tile's labels, hour and minute counts, text colour, and a command with its
 * session-summary type argument as bindable properties. The constructor gives the inner Content
 * this view as its binding context. XAML elements inside can then bind to these properties, while
 * the view's own BindingContext still comes from its parent. Each CLR setter skips unchanged
 * values, stores the new one with SetValue, then raises PropertyChanged for its own name.
 */
using System.Windows.Input;
using QuaveRa.App.Member.Shared.Enums;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Activity.Overview.ContentViews
{
    public partial class SummaryTileView
    {
        /// <summary>
        /// No default value is given, so Text starts as null until a caller or binding sets it.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(
                "Text",
                typeof(string),
                typeof(SummaryTileView));

        /// <summary>
        /// As an int property with no explicit default, Hours starts at 0; Minutes below behaves
        /// the same way.
        /// </summary>
        public static readonly BindableProperty HoursProperty =
            BindableProperty.Create(
                "Hours",
                typeof(int),
                typeof(SummaryTileView));

        public static readonly BindableProperty MinutesProperty =
            BindableProperty.Create(
                "Minutes",
                typeof(int),
                typeof(SummaryTileView));

        public static readonly BindableProperty DescriptionProperty =
            BindableProperty.Create(
                "Description",
                typeof(string),
                typeof(SummaryTileView));

        /// <summary>
        /// Unlike the other properties, TextColor has an explicit default, so an unset tile draws
        /// its text in black.
        /// </summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(
                "TextColor",
                typeof(Xamarin.Forms.Color),
                typeof(SummaryTileView),
                Xamarin.Forms.Color.Black);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(
                "Command",
                typeof(ICommand),
                typeof(SummaryTileView));

        /// <summary>
        /// The parameter is typed as the enum rather than object, so a bound value must convert to
        /// SessionSummaryType. When unset it holds the enum's default value.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(
                "CommandParameter",
                typeof(SessionSummaryType),
                typeof(SummaryTileView));
        
        public string Text
        {
            get => (string) GetValue(TextProperty);
            set
            {
                // Bindings write through SetValue directly and bypass this setter, so this check
                // and the OnPropertyChanged call below run only when code assigns the CLR
                // property.
                if (string.Equals(Text, value))
                    return;

                SetValue(TextProperty, value);

                OnPropertyChanged();
            }
        }

        public int Hours
        {
            get => (int) GetValue(HoursProperty);
            set
            {
                if (Hours == value)
                    return;

                SetValue(HoursProperty, value);

                OnPropertyChanged();
            }
        }

        public int Minutes
        {
            get => (int) GetValue(MinutesProperty);
            set
            {
                if (Minutes == value)
                    return;

                SetValue(MinutesProperty, value);

                OnPropertyChanged();
            }
        }

        public string Description
        {
            get => (string) GetValue(DescriptionProperty);
            set
            {
                if (Equals(Description, value))
                    return;

                SetValue(DescriptionProperty, value);

                OnPropertyChanged();
            }
        }

        public Xamarin.Forms.Color TextColor
        {
            get => (Xamarin.Forms.Color) GetValue(TextColorProperty);
            set
            {
                if (TextColor == value)
                    return;

                SetValue(TextColorProperty, value);

                OnPropertyChanged();
            }
        }

        public ICommand Command
        {
            get => (ICommand) GetValue(CommandProperty);
            set
            {
                if (Equals(Command, value))
                    return;

                SetValue(CommandProperty, value);

                OnPropertyChanged();
            }
        }

        public SessionSummaryType CommandParameter
        {
            get => (SessionSummaryType)GetValue(CommandParameterProperty);
            set
            {
                if (CommandParameter == value)
                    return;

                SetValue(CommandParameterProperty, value);

                OnPropertyChanged();
            }
        }

        public SummaryTileView()
        {
            InitializeComponent();

            // Only the inner Content gets this view as its context. Setting this.BindingContext
            // instead would break bindings made from outside onto Text, Hours, Command and the
            // other properties.
            Content.BindingContext = this;
        }
    }
}
