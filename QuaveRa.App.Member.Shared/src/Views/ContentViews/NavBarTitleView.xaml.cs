/*
 * Provides a Xamarin.Forms navigation bar title view with two bindable properties, Text and
 * ToolbarItemsView. Their static change callbacks copy each new value into the XAML-named elements
 * TitleLabel and ToolbarGrid, so the visual tree follows the properties.
 */
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NavBarTitleView : ContentView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(NavBarTitleView), null, BindingMode.OneWay,
                propertyChanged: TextPropertyChanged);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set
            {
                // Ordinal comparison skips SetValue when the text is unchanged; bindings call
                // SetValue directly and bypass this check.
                if (string.Equals(Text, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(TextProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty ToolbarItemsViewProperty =
            BindableProperty.Create(nameof(ToolbarItemsView), typeof(View), typeof(NavBarTitleView), null, BindingMode.OneWay,
                propertyChanged: ToolbarItemsViewPropertyChanged);
        
        public View ToolbarItemsView
        {
            get => (View)GetValue(ToolbarItemsViewProperty);
            set
            {
                if (Equals(ToolbarItemsView, value))
                {
                    return;
                }

                SetValue(ToolbarItemsViewProperty, value);
                OnPropertyChanged();
            }
        }

        public NavBarTitleView()
        {
            // Creates TitleLabel and ToolbarGrid, which the change callbacks write to.
            InitializeComponent();
        }

        private static void TextPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // A null new value fails this pattern, so the label keeps its previous text.
            if (newvalue is string text)
            {
                var ctrl = ((NavBarTitleView)bindable);
                ctrl.TitleLabel.Text = text;
            }
        }

        private static void ToolbarItemsViewPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (newvalue is View view)
            {
                var ctrl = ((NavBarTitleView)bindable);
                // The view is appended to the grid; nothing here removes previously added views.
                ctrl.ToolbarGrid.Children.Add(view);
            }
        }
    }
}
