/*
 * A XAML content view that exposes a tap command and two display flags as bindable properties, and
 * binds its own content tree to itself so the markup can read them directly. Each property wrapper
 * skips writes equal to the current value and raises change notification only after storing a new
 * one.
 */
using System.ComponentModel;
using System.Windows.Input;
using QuaveRa.App.Member.Automation.Providers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.ContentViews
{
    [DesignTimeVisible(true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QRCodeButtonContentView
    {
        #region BindableProperties

        /// <summary>
        /// Defaults to null, so the view carries no command until a parent binds one.
        /// </summary>
        public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create(nameof(TappedCommand),
            typeof(ICommand), typeof(QRCodeButtonContentView), null, BindingMode.TwoWay);

        public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create(nameof(IsExpanded), 
            typeof(bool), typeof(QRCodeButtonContentView), false, BindingMode.TwoWay);

        /// <summary>
        /// Starts true, unlike IsExpanded, which starts false.
        /// </summary>
        public static readonly BindableProperty IsDisplayedProperty = BindableProperty.Create(nameof(IsDisplayed), typeof(bool),
            typeof(QRCodeButtonContentView), true, BindingMode.TwoWay);

        #endregion BindableProperties

        #region Properties

        public ICommand TappedCommand
        {
            set
            {
                // Uses object equality, so the same command instance returns early without setting
                // or notifying.
                if (Equals(TappedCommand, value))
                    return;
                
                SetValue(TappedCommandProperty, value);
                OnPropertyChanged();
            }
            get => (ICommand)GetValue(TappedCommandProperty);
        }

        public bool IsExpanded
        {
            set
            {
                if (IsExpanded == value)
                    return;

                SetValue(IsExpandedProperty, value);
                OnPropertyChanged();
            }
            get => (bool)GetValue(IsExpandedProperty);
        }

        public bool IsDisplayed
        {
            set
            {
                if (IsDisplayed == value)
                    return;

                SetValue(IsDisplayedProperty, value);
                OnPropertyChanged();
            }
            get => (bool)GetValue(IsDisplayedProperty);
        }

        #endregion Properties
        
        #region Constructors

        public QRCodeButtonContentView()
        {
            InitializeComponent();

            // Setting the binding context on the content rather than the view leaves the view's
            // own context inherited from its parent, so outside bindings to these properties still
            // resolve against the parent's source.
            Content.BindingContext = this;
        }

        #endregion Constructors
    }
}
