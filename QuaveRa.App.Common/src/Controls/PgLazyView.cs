/*
 * Creation hangs on the bindable property's change callback, so a binding that turns LoadView true
 * creates the view just as the setter does.
 */
namespace QuaveRa.App.Common.Controls
{
    using System.ComponentModel;
    using Xamarin.Forms;

    /// <summary>
    /// Holds off creating its TView content until LoadView turns true; the view is then created
    /// once and kept.
    /// </summary>
    [DesignTimeVisible(true)]
    public class PgLazyView<TView> : ContentView where TView : View, new()
    {
        public static readonly BindableProperty LoadViewProperty = BindableProperty.Create(
            nameof(LoadView),
            typeof(bool),
            typeof(PgLazyView<TView>),
            false,
            propertyChanged: OnLoadViewChanged);

        public bool LoadView
        {
            get => (bool)GetValue(LoadViewProperty);
            set
            {
                if (LoadView == value)
                    return;
                SetValue(LoadViewProperty, value);
                OnPropertyChanged();
            }
        }

        private static void OnLoadViewChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var lazyView = (PgLazyView<TView>)bindable;
            // A view is created only when LoadView turns true and there is no content yet. Turning
            // LoadView false later keeps the view, and content set by other means is never
            // replaced.
            if ((bool)newvalue && lazyView.Content == null)
            {
                lazyView.Content = new TView();
            }
        }
    }
}
