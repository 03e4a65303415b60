/*
 * A reusable view for one saved filter that exposes two bindable commands, navigate and remove,
 * and hands each to a link declared in its XAML. When a binding or setter changes either property,
 * a static change callback copies the new command onto the matching link's Command, so tapping
 * that link runs it. The links exist only after InitializeComponent, so the callbacks depend on
 * construction having finished.
 */
using System.Windows.Input;
using QuaveRa.App.Member.Shared.Models.Activities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Bookings.Activities.Search.Favourites.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SavedFilterItemContentView : ContentView
    {
        /// <summary>
        /// Defaults to null in one-way mode; its change callback passes the new value to
        /// NavigateLink.
        /// </summary>
        public static readonly BindableProperty NavigateCommandProperty =
            BindableProperty.Create("NavigateCommand",
                typeof(ICommand),
                typeof(SavedFilterItemContentView),
                null,
                BindingMode.OneWay,
                propertyChanged: NavigateCommandPropertyChanged);

        public static readonly BindableProperty RemoveCommandProperty =
            BindableProperty.Create("RemoveCommand",
                typeof(ICommand),
                typeof(SavedFilterItemContentView),
                null,
                BindingMode.OneWay,
                propertyChanged: RemoveCommandPropertyChanged);

        public ICommand NavigateCommand
        {
            get => (ICommand)GetValue(NavigateCommandProperty);
            set
            {
                // Returns early when the same command is assigned again, so no extra
                // property-changed notice is raised.
                if (Equals(NavigateCommand, value)) return;

                SetValue(NavigateCommandProperty, value);
                OnPropertyChanged(nameof(NavigateCommand));
            }
        }

        public ICommand RemoveCommand
        { 
            get => (ICommand)GetValue(RemoveCommandProperty);
            set
            {
                if (Equals(RemoveCommand, value)) return;

                SetValue(RemoveCommandProperty, value);
                OnPropertyChanged(nameof(RemoveCommand));
            }
        }
        
        public SavedFilterItemContentView()
        {
            InitializeComponent();
        }

        private static void NavigateCommandPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // A null new value fails this pattern test, so clearing the property leaves the link's
            // previous command in place.
            if (newvalue is ICommand command && bindable is SavedFilterItemContentView cv)
            {
                cv.NavigateLink.Command = command;
            }
        }

        /// <summary>
        /// Handles RemoveLink the same way as the navigate callback.
        /// </summary>
        private static void RemoveCommandPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (newvalue is ICommand command && bindable is SavedFilterItemContentView cv)
            {
                cv.RemoveLink.Command = command;
            }
        }
    }
}
