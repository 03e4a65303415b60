/*
 * A toolbar close button view that exposes a command and an accessibility text as bindable
 * properties. Setting ContentRoot's binding context to the view itself lets bindings inside the
 * XAML read these two properties.
 */
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CloseButtonToolbarView
    {
        public static readonly BindableProperty CommandProperty
            = BindableProperty.Create( nameof( Command ), typeof( ICommand ), typeof( CloseButtonToolbarView ) );

        public static readonly BindableProperty TextAccessibleProperty
            = BindableProperty.Create( nameof( TextAccessible ), typeof( string ), typeof( CloseButtonToolbarView ) );

        public CloseButtonToolbarView()
        {
            InitializeComponent();

            // Only ContentRoot gets this context, so the view's own BindingContext can still
            // inherit from its parent, and outside bindings on Command resolve there.
            ContentRoot.BindingContext = this;
        }

        /// <summary>
        /// The new modifier hides an inherited member named Command.
        /// </summary>
        public new ICommand Command
        {
            get => (ICommand)GetValue( CommandProperty );
            set
            {
                // An equal value returns early, so neither SetValue nor OnPropertyChanged runs.
                if( Equals( Command, value ) )
                    return;

                SetValue( CommandProperty, value );
                OnPropertyChanged();
            }
        }

        public string TextAccessible
        {
            get => (string)GetValue( TextAccessibleProperty );
            set
            {
                if( string.Equals( TextAccessible, value ) )
                    return;

                SetValue( TextAccessibleProperty, value );
                OnPropertyChanged();
            }
        }
    }
}
