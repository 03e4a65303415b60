/*
 * Entry with a bindable UnderlineColor, white unless set, that bindings and styles can assign.
 */
using System.ComponentModel;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    [DesignTimeVisible(true)]
    public class PgLoginEntry : Entry
    {
        public static readonly BindableProperty UnderlineColorProperty = BindableProperty.Create(
            nameof(UnderlineColor),
            typeof(Color),
            typeof(PgLoginEntry), Color.White, BindingMode.OneWay);

        public Color UnderlineColor
        {
            get => (Color)GetValue(UnderlineColorProperty);
            set
            {
                // An unchanged colour returns early, skipping SetValue and the extra notification.
                if (UnderlineColor == value)
                {
                    return;
                }

                SetValue(UnderlineColorProperty, value);
                OnPropertyChanged();
            }
        }
    }
}
