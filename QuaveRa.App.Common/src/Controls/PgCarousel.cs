/*
 * Extends the Syncfusion carousel so an optional indicator view follows its selection: each
 * selection change copies the new index into the indicator's Position. The indicator is set
 * through a one-way bindable property.
 */
using Syncfusion.SfCarousel.XForms;
using Xamarin.Forms;

namespace QuaveRa.App.Common.Controls
{
    public class PgCarousel : SfCarousel
    {
        public static readonly BindableProperty IndicatorProperty = BindableProperty.Create(
            nameof(Indicator),
            typeof(PgIndicatorView),
            typeof(PgCarousel),
            default(PgIndicatorView),
            BindingMode.OneWay);

        public PgIndicatorView Indicator
        {
            get => (PgIndicatorView) GetValue(IndicatorProperty);
            set
            {
                // Reassigning the same indicator does not call SetValue or raise a change
                // notification.
                if (Equals(Indicator, value)) return;
                SetValue(IndicatorProperty, value);
                OnPropertyChanged(nameof(Indicator));
            }
        }

        public PgCarousel()
        {
            SelectionChanged += OnSelectionChanged;
        }

        private void OnSelectionChanged(object sender, Syncfusion.SfCarousel.XForms.SelectionChangedEventArgs e)
        {
            var carousel = (PgCarousel) sender;
            // With no indicator attached, selection changes are ignored.
            if (carousel.Indicator == null) return;
            carousel.Indicator.Position = e.SelectedIndex;
        }
    }
}
