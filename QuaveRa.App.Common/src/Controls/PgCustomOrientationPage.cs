namespace QuaveRa.App.Common.Controls
{
    using System.ComponentModel;
    using Xamarin.Forms;

    /// <summary>
    /// A page shown in its own ScreenOrientation; the platform renderer applies it while the page
    /// is visible.
    /// </summary>
    [DesignTimeVisible(true)]
    public class PgCustomOrientationPage : ContentPage
    {
        public static readonly BindableProperty ScreenOrientationProperty = BindableProperty.Create(
            nameof(ScreenOrientation),
            typeof(ScreenOrientation),
            typeof(PgCustomOrientationPage),
            ScreenOrientation.Portrait);

        public ScreenOrientation ScreenOrientation
        {
            get => (ScreenOrientation)GetValue(ScreenOrientationProperty);
            set
            {
                if (ScreenOrientation == value)
                    return;
                SetValue(ScreenOrientationProperty, value);
                OnPropertyChanged();
            }
        }
    }
}
