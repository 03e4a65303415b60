/*
 * Code-behind for a two-button footer. Each button gets its own text and ICommand through bindable
 * properties: the left button holds the secondary action and the right button the primary one. The
 * class only stores these values; the XAML built by InitializeComponent binds the buttons to them.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    /// <summary>
    /// Page footer with two buttons side by side: a secondary one on the left (e.g. reset) and a
    /// primary one on the right (e.g. confirm).
    /// </summary>
    public partial class DualButtonFooterView : ContentView
    {
        public static readonly BindableProperty LeftButtonTextProperty = BindableProperty.Create(nameof(LeftButtonText), typeof(string), typeof(DualButtonFooterView));
        /// <summary>
        /// The text and the command for each side are set independently, and both commands default
        /// to null.
        /// </summary>
        public static readonly BindableProperty LeftButtonCommandProperty = BindableProperty.Create(nameof(LeftButtonCommand), typeof(ICommand), typeof(DualButtonFooterView));
        public static readonly BindableProperty RightButtonTextProperty = BindableProperty.Create(nameof(RightButtonText), typeof(string), typeof(DualButtonFooterView));
        public static readonly BindableProperty RightButtonCommandProperty = BindableProperty.Create(nameof(RightButtonCommand), typeof(ICommand), typeof(DualButtonFooterView));

        public DualButtonFooterView()
        {
            InitializeComponent();
        }

        public string LeftButtonText { get => (string)GetValue(LeftButtonTextProperty); set => SetValue(LeftButtonTextProperty, value); }
        public ICommand LeftButtonCommand { get => (ICommand)GetValue(LeftButtonCommandProperty); set => SetValue(LeftButtonCommandProperty, value); }
        public string RightButtonText { get => (string)GetValue(RightButtonTextProperty); set => SetValue(RightButtonTextProperty, value); }
        public ICommand RightButtonCommand { get => (ICommand)GetValue(RightButtonCommandProperty); set => SetValue(RightButtonCommandProperty, value); }
    }
}
