/*
 * Adds the bottom value of the element's SafeAreaBottomPaddingEffect Fallback to a Layout's bottom
 * padding while attached, and restores the saved padding on detach. For example, a bottom padding
 * of 10 with a fallback bottom of 20 becomes 30.
 */
using System.Linq;
using QuaveRa.App.Common.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace QuaveRa.App.Common.Droid.Effects
{
    class PgSafeAreaBottomPaddingEffect : PlatformEffect
    {
        private Thickness _padding;
        
        protected override void OnAttached()
        {
            if (Element is Layout layout)
            {
                // This assumes the routing effect is present in Element.Effects; if it is not,
                // reading Fallback throws.
                var thickness = ((SafeAreaBottomPaddingEffect)Element.Effects.FirstOrDefault(e => e is SafeAreaBottomPaddingEffect)).Fallback;
                    
                _padding = layout.Padding;
                layout.Padding = new Thickness(_padding.Left, _padding.Top, _padding.Right, (_padding.Bottom + thickness.Bottom));
            }
        }

        protected override void OnDetached()
        {
            if (Element is Layout layout)
            {
                layout.Padding = _padding;
            }
        }
    }
}
