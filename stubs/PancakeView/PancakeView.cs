// Stands in for Xamarin.Forms.PancakeView's PancakeView and Border: a content view holding its corner radii and border.
namespace Xamarin.Forms.PancakeView
{
    /// <summary>A border line around a PancakeView.</summary>
    public class Border : BindableObject
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(
            nameof(Color), typeof(Color), typeof(Border), Color.Default);

        public static readonly BindableProperty ThicknessProperty = BindableProperty.Create(
            nameof(Thickness), typeof(double), typeof(Border), 0d);

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public double Thickness
        {
            get => (double)GetValue(ThicknessProperty);
            set => SetValue(ThicknessProperty, value);
        }
    }

    /// <summary>
    /// Shows its Content like a ContentView; the rounded corners and the border are drawn by the device renderer,
    /// which is not rebuilt here.
    /// </summary>
    public class PancakeView : ContentView
    {
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(
            nameof(CornerRadius), typeof(CornerRadius), typeof(PancakeView), default(CornerRadius));

        public static readonly BindableProperty BorderProperty = BindableProperty.Create(
            nameof(Border), typeof(Border), typeof(PancakeView),
            propertyChanged: (b, o, n) => { if (n is Border border) SetInheritedBindingContext(border, b.BindingContext); });

        public CornerRadius CornerRadius
        {
            get => (CornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public Border Border
        {
            get => (Border)GetValue(BorderProperty);
            set => SetValue(BorderProperty, value);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (Border != null)
                SetInheritedBindingContext(Border, BindingContext);
        }
    }
}
