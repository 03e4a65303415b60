/*
 * Wraps a label and a checkbox button from the XAML, passing three bindable values on to them:
 * Text and EmphasisText go to ItemLabel, and Command goes to CheckboxButton. A change to any of
 * the three runs one shared static callback, which copies all current values into the child
 * controls. This keeps them in step whether a value arrives through a binding or through the
 * property setter.
 */
namespace QuaveRa.App.Member.Shared.Views.Filters.ContentViews {
    using System;
    using System.ComponentModel;
    using System.Windows.Input;

    using Xamarin.Forms;

    [DesignTimeVisible(true)]
    public partial class FilterSelectionViewV2 : ContentView {
        #region Constructors

        public FilterSelectionViewV2() {
            // Creates ItemLabel and CheckboxButton, which UpdateProperties writes to.
            this.InitializeComponent();
        }

        #endregion

        #region Properties

        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(FilterItemViewV2),
            null,
            BindingMode.OneWay,
            null,
            PropertiesChanged);

        public string Text {
            get => (string) this.GetValue(TextProperty);
            set {
                // The comparison is ordinal, so a value that differs only in letter case still
                // counts as a change and is stored.
                if (string.Equals(this.Text, value, StringComparison.Ordinal))
                    return;

                this.SetValue(TextProperty, value);
                this.OnPropertyChanged();
            }
        }

        public static readonly BindableProperty EmphasisTextProperty = BindableProperty.Create(
            nameof(EmphasisText), 
            typeof(string),
            typeof(FilterItemViewV2),
            default,
            BindingMode.TwoWay,
            null,
            PropertiesChanged);

        public string EmphasisText {
            get => (string)this.GetValue(EmphasisTextProperty);
            set {
                if (string.Equals(EmphasisText, value, StringComparison.Ordinal))
                    return;

                this.SetValue(EmphasisTextProperty, value);
                this.OnPropertyChanged();
            }
        }

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(
            nameof(Command),
            typeof(ICommand),
            typeof(FilterSelectionViewV2),
            default(ICommand),
            BindingMode.TwoWay,
            null,
            PropertiesChanged);

        public ICommand Command {
            get => (ICommand)GetValue(CommandProperty);
            set {
                // Equals on two nulls returns true, so assigning null while no command is set does
                // nothing.
                if (Equals(this.Command, value))
                    return;

                this.SetValue(CommandProperty, value);
                this.OnPropertyChanged();
            }
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Bindings call SetValue directly and bypass the CLR setters, so this callback, not the
        /// setters, is what reaches the child controls.
        /// </summary>
        private static void PropertiesChanged(BindableObject bindable, object oldvalue, object newvalue) {
            if (bindable is FilterSelectionViewV2 filterItem) {
                filterItem.UpdateProperties();
            }
        }

        private void UpdateProperties() {
            // All three values are copied on every change, whichever property triggered it; for
            // example, changing only Command also rewrites the label's text.
            this.ItemLabel.Text = this.Text;
            this.ItemLabel.EmphasisText = this.EmphasisText;
            this.CheckboxButton.Command = this.Command;
        }


        #endregion
    }

}
