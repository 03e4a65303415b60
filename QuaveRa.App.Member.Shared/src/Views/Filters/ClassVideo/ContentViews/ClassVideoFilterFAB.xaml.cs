/*
 * Backs a XAML content view with a bindable command and a bool flag, both two-way by default; the
 * constructor points the inner content's bindings at the view itself, while the view keeps its
 * host's binding context.
 */
using System.ComponentModel;
using System.Windows.Input;
using QuaveRa.App.Common.Controls;
using QuaveRa.App.Member.Shared.MarkupExtensions;
using QuaveRa.App.Member.Shared.Triggers;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Filters.ClassVideo.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class ClassVideoFilterFAB
    {
        public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create(
            nameof(TappedCommand),
            typeof(ICommand),
            typeof(ClassVideoFilterFAB),
            null,
            BindingMode.TwoWay);
        
        public ICommand TappedCommand
        {
            get => (ICommand) GetValue(TappedCommandProperty);
            set
            {
                // Bindings write through SetValue directly, so this equality check and
                // notification run only when code assigns the property.
                if(Equals(TappedCommand, value))
                    return;
                SetValue(TappedCommandProperty, value);
                OnPropertyChanged(nameof(TappedCommand));
            }
        }
        
        public static readonly BindableProperty IsDisplayedProperty = BindableProperty.Create(
            nameof(IsDisplayed),
            typeof(bool),
            typeof(ClassVideoFilterFAB),
            true,
            BindingMode.TwoWay);

        public bool IsDisplayed
        {
            get => (bool) GetValue(IsDisplayedProperty);
            set
            {
                if(IsDisplayed == value)
                    return;
                SetValue(IsDisplayedProperty, value);
                OnPropertyChanged(nameof(IsDisplayed));
            }
        }
        
        public ClassVideoFilterFAB()
        {
            InitializeComponent();
            
            // Must follow InitializeComponent, which creates Content; the view's own
            // BindingContext stays inherited, so a page's bindings on TappedCommand or IsDisplayed
            // still resolve against the page's context.
            Content.BindingContext = this;
        }
    }
}
