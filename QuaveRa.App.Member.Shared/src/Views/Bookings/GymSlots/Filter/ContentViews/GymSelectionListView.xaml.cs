using Xamarin.Forms;
using System.Collections;
using System.Windows.Input;
using System.Resources;

/// <summary>
/// A class that represents the Gym selection list view.
/// </summary>
namespace QuaveRa.App.Member.Shared.Views.Bookings.GymSlots.Filter.ContentViews
{
    using global::Xamarin.Forms;

    /// <summary>
    /// The gym selection list view.
    /// </summary>
    public partial class GymSelectionListView : ContentView
    {
        /// <summary>
        /// Identifies the ItemsSource bindable property.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource),
            typeof(IEnumerable),
            typeof(GymSelectionListView));

        /// <summary>
        /// Identifies the ItemTapCommand bindable property.
        /// </summary>
        public static readonly BindableProperty ItemTapCommandProperty = BindableProperty.Create(
            nameof(ItemTapCommand),
            typeof(ICommand),
            typeof(GymSelectionListView));

        /// <summary>
        /// Initializes a new instance of the <see cref="GymSelectionListView" /> class.
        /// </summary>
        public GymSelectionListView()
        {
            // Must run before the next line, because it creates ContentRoot; until then
            // ContentRoot is null.
            this.InitializeComponent();
            // Only the inner list gets this view as context, so its bindings read ItemsSource and
            // ItemTapCommand here, while the view itself keeps the host page's context for the
            // host's own bindings.
            this.ContentRoot.BindingContext = this;
        }

        /// <summary>
        /// Gets or sets the items source.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get
            {
                return (IEnumerable)this.GetValue(ItemsSourceProperty);
            }

            set
            {
                // Reassigning the current value returns without setting or notifying. XAML
                // bindings call SetValue directly and never reach this check.
                if (Equals(this.ItemsSource, value))
                {
                    return;
                }

                this.SetValue(ItemsSourceProperty, value);
                this.OnPropertyChanged(nameof(this.ItemsSource));
            }
        }

        /// <summary>
        /// Gets or sets the command to invoke when an item is tapped.
        /// </summary>
        public ICommand ItemTapCommand
        {
            get
            {
                return (ICommand)this.GetValue(ItemTapCommandProperty);
            }

            set
            {
                // An unchanged command is not set again.
                if (Equals(this.ItemTapCommand, value))
                {
                    return;
                }

                this.SetValue(ItemTapCommandProperty, value);
                this.OnPropertyChanged(nameof(this.ItemTapCommand));
            }
        }
    }
}
