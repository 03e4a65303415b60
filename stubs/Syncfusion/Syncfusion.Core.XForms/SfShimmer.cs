// Stands in for Syncfusion's SfShimmer and ShimmerView: a loading placeholder shown while IsActive.
using Xamarin.Forms;

namespace Syncfusion.XForms.Shimmer
{
    /// <summary>
    /// Shows CustomView, the placeholder layout, while IsActive, and nothing once loading is over; the moving shine
    /// drawn over it on a device is the renderer's.
    /// </summary>
    public class SfShimmer : ContentView
    {
        public static readonly BindableProperty CustomViewProperty = BindableProperty.Create(
            nameof(CustomView), typeof(View), typeof(SfShimmer), propertyChanged: Show);

        public static readonly BindableProperty IsActiveProperty = BindableProperty.Create(
            nameof(IsActive), typeof(bool), typeof(SfShimmer), true, propertyChanged: Show);

        public View CustomView
        {
            get => (View)GetValue(CustomViewProperty);
            set => SetValue(CustomViewProperty, value);
        }

        public bool IsActive
        {
            get => (bool)GetValue(IsActiveProperty);
            set => SetValue(IsActiveProperty, value);
        }

        private static void Show(BindableObject bindable, object oldValue, object newValue)
        {
            var shimmer = (SfShimmer)bindable;
            shimmer.Content = shimmer.IsActive ? shimmer.CustomView : null;
        }
    }

    /// <summary>One placeholder block inside a shimmer's CustomView, sized by its width and height requests.</summary>
    public class ShimmerView : View
    {
    }
}
