/*
 * A reusable settings row whose XAML content binds to six bindable properties on the view itself:
 * a title, description, subtitle, action text, action command and a divider flag. Each CLR setter
 * skips unchanged values, otherwise stores the value with SetValue and raises PropertyChanged. The
 * constructor points the inner content's binding context at the view, so the host page keeps its
 * own binding context for the values it passes in.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using System.Windows.Input;

namespace QuaveRa.App.Member.Shared.Views.TrainingPlans.Settings.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsOptionContentView : ContentView
    {
        #region Bindable Properties

        /// <summary>
        /// Created with no default value, so the string properties start as null until a caller or
        /// binding sets them.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(SettingsOptionContentView));

        public static readonly BindableProperty DescriptionProperty =
            BindableProperty.Create(nameof(Description), typeof(string), typeof(SettingsOptionContentView));

        public static readonly BindableProperty SubtitleProperty =
            BindableProperty.Create(nameof(Subtitle), typeof(string), typeof(SettingsOptionContentView));

        public static readonly BindableProperty ActionTextProperty =
            BindableProperty.Create(nameof(ActionText), typeof(string), typeof(SettingsOptionContentView));

        /// <summary>
        /// The command the row's action invokes; it starts as null when nothing is bound.
        /// </summary>
        public static readonly BindableProperty ActionCommandProperty =
            BindableProperty.Create(nameof(ActionCommand), typeof(ICommand), typeof(SettingsOptionContentView));

        /// <summary>
        /// The bool default is false, so a row shows no divider unless Divider is set to true.
        /// </summary>
        public static readonly BindableProperty DividerProperty =
            BindableProperty.Create(nameof(Divider), typeof(bool), typeof(SettingsOptionContentView));

        #endregion

        #region Public Properties

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set
            {
                // Ordinal comparison treats two nulls as equal, so setting null on an unset Title
                // is a no-op; "A" and "a" count as different and are stored.
                if (string.Equals(this.Title, value, StringComparison.Ordinal))
                    return;

                SetValue(TitleProperty, value);
                OnPropertyChanged(nameof(Title));
            }
        }

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set
            {
                if (string.Equals(this.Description, value, StringComparison.Ordinal))
                    return;

                SetValue(DescriptionProperty, value);
                OnPropertyChanged(nameof(Description));
            }
        }

        public string Subtitle
        {
            get { return (string)GetValue(SubtitleProperty); }
            set
            {
                if (string.Equals(this.Subtitle, value, StringComparison.Ordinal))
                    return;

                SetValue(SubtitleProperty, value);
                OnPropertyChanged(nameof(Subtitle));
            }
        }

        public string ActionText
        {
            get { return (string)GetValue(ActionTextProperty); }
            set
            {
                if (string.Equals(this.ActionText, value, StringComparison.Ordinal))
                    return;

                SetValue(ActionTextProperty, value);
                OnPropertyChanged(nameof(ActionText));
            }
        }

        public ICommand ActionCommand
        {
            get { return (ICommand)GetValue(ActionCommandProperty); }
            set
            {
                // object.Equals falls back to reference equality unless the command type overrides
                // Equals, so a new command instance is always stored.
                if (object.Equals(this.ActionCommand, value))
                    return;

                SetValue(ActionCommandProperty, value);
                OnPropertyChanged(nameof(ActionCommand));
            }
        }

        public bool Divider
        {
            get { return (bool)GetValue(DividerProperty); }
            set
            {
                if (this.Divider == value)
                    return;

                SetValue(DividerProperty, value);
                OnPropertyChanged(nameof(Divider));
            }
        }

        #endregion

        public SettingsOptionContentView()
        {
            // InitializeComponent builds Content from the XAML, so it must run before Content is
            // touched. Only Content gets the view as its context, so the view's own BindingContext
            // stays inherited from the page.
            InitializeComponent();

            // Set view's binding context to self
            this.Content.BindingContext = this;
        }
    }
}
