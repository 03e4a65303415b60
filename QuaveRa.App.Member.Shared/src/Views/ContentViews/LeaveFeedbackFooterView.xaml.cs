/*
 * Code-behind for a feedback footer with a heading, one button, accessible variants of both texts
 * and extra bottom padding. Every value is a bindable property. The one derived value,
 * FooterPadding, is recomputed from AdditionalFooterPadding and announced by that property's
 * change callback, so the XAML binding picks up the new thickness.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    /// <summary>
    /// List footer that invites feedback: a line of text and one button. AdditionalFooterPadding
    /// is extra space below the button, e.g. to clear a floating button.
    /// </summary>
    public partial class LeaveFeedbackFooterView : ContentView
    {
        public static readonly BindableProperty HeaderTextProperty = BindableProperty.Create(nameof(HeaderText), typeof(string), typeof(LeaveFeedbackFooterView));
        /// <summary>
        /// An alternative to HeaderText kept as its own property, so the visible wording and the
        /// accessible wording can differ.
        /// </summary>
        public static readonly BindableProperty HeaderTextAccessibleProperty = BindableProperty.Create(nameof(HeaderTextAccessible), typeof(string), typeof(LeaveFeedbackFooterView));
        public static readonly BindableProperty ButtonTextProperty = BindableProperty.Create(nameof(ButtonText), typeof(string), typeof(LeaveFeedbackFooterView));
        public static readonly BindableProperty ButtonTextAccessibleProperty = BindableProperty.Create(nameof(ButtonTextAccessible), typeof(string), typeof(LeaveFeedbackFooterView));
        public static readonly BindableProperty ButtonCommandProperty = BindableProperty.Create(nameof(ButtonCommand), typeof(ICommand), typeof(LeaveFeedbackFooterView));
        /// <summary>
        /// The default 0d must be a double to match typeof(double). The callback raises
        /// PropertyChanged for FooterPadding, which has no store of its own.
        /// </summary>
        public static readonly BindableProperty AdditionalFooterPaddingProperty = BindableProperty.Create(nameof(AdditionalFooterPadding), typeof(double), typeof(LeaveFeedbackFooterView), 0d,
            propertyChanged: (bindable, oldValue, newValue) => ((LeaveFeedbackFooterView)bindable).OnPropertyChanged(nameof(FooterPadding)));

        public LeaveFeedbackFooterView()
        {
            InitializeComponent();
        }

        public string HeaderText { get => (string)GetValue(HeaderTextProperty); set => SetValue(HeaderTextProperty, value); }
        public string HeaderTextAccessible { get => (string)GetValue(HeaderTextAccessibleProperty); set => SetValue(HeaderTextAccessibleProperty, value); }
        public string ButtonText { get => (string)GetValue(ButtonTextProperty); set => SetValue(ButtonTextProperty, value); }
        public string ButtonTextAccessible { get => (string)GetValue(ButtonTextAccessibleProperty); set => SetValue(ButtonTextAccessibleProperty, value); }
        public ICommand ButtonCommand { get => (ICommand)GetValue(ButtonCommandProperty); set => SetValue(ButtonCommandProperty, value); }
        public double AdditionalFooterPadding { get => (double)GetValue(AdditionalFooterPaddingProperty); set => SetValue(AdditionalFooterPaddingProperty, value); }

        /// <summary>
        /// The sides are fixed at 16 and the top at 24; the bottom is 24 plus the extra. For
        /// example, an AdditionalFooterPadding of 56 gives Thickness(16, 24, 16, 80), while a
        /// negative extra shrinks the bottom below 24.
        /// </summary>
        public Thickness FooterPadding => new Thickness(16, 24, 16, 24 + AdditionalFooterPadding);
    }
}
