/*
 * Displays a logo image and hosts a supplied view in a grid. Two bindable properties, LogoSource
 * and ToolbarItemsView, have change callbacks that push each new value into the LogoImage and
 * ToolbarGrid elements created by InitializeComponent.
 */
using System.ComponentModel;
using QuaveRa.App.Common.Controls;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.ContentViews
{
    [DesignTimeVisible(true)]
    public partial class NavBarLogoView : ContentView
    {
        public static readonly BindableProperty LogoSourceProperty = BindableProperty.Create(
            nameof(LogoSource),
            typeof(string),
            typeof(NavBarLogoView),
            default,
            BindingMode.TwoWay,
            propertyChanged: LogoSourcePropertyChanged);

        public static readonly BindableProperty ToolbarItemsViewProperty = BindableProperty.Create(
            nameof(ToolbarItemsView),
            typeof(View),
            typeof(NavBarLogoView),
            default,
            BindingMode.TwoWay,
            propertyChanged: ToolbarItemsViewPropertyChanged);

        public string LogoSource
        {
            set
            {
                // Ordinal comparison means values that differ only by letter case still count as a
                // change and are stored.
                if (string.Equals(LogoSource, value, global::System.StringComparison.Ordinal))
                    return;

                SetValue(LogoSourceProperty, value);
                OnPropertyChanged("LogoSource");
            }
            get => (string)GetValue(LogoSourceProperty);
        }

        public View ToolbarItemsView
        {
            set
            {
                // Setting the same View instance again returns here, before SetValue.
                if (Equals(ToolbarItemsView, value))
                    return;

                SetValue(ToolbarItemsViewProperty, value);
                OnPropertyChanged("ToolbarItemsView");
            }
            get => (View)GetValue(ToolbarItemsViewProperty);
        }

        public NavBarLogoView()
        {
            InitializeComponent();
        }

        private static void LogoSourcePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var view = (NavBarLogoView)bindable;
            // A null value fails this pattern, so clearing LogoSource leaves the current image in
            // place. A string is converted implicitly to an ImageSource.
            if (newvalue is string sourceid)
                view.LogoImage.Source = sourceid;
        }

        private static void ToolbarItemsViewPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            // Null is ignored. Each new View is appended to ToolbarGrid's children, and views
            // added earlier are not touched.
            if (newvalue is View view)
            {
                var targetView = (NavBarLogoView)bindable;
                targetView.ToolbarGrid.Children.Add(view);
            }
        }
    }
}
