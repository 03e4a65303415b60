/*
 * Adds the top value of the element's SafeAreaTopPaddingEffect Fallback to a Layout's top padding
 * on attach, and puts back the saved padding on detach. Elements that are not a Layout are left
 * unchanged.
 */
using System.Linq;
using QuaveRa.App.Common.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace QuaveRa.App.Common.Droid.Effects
{
    class PgSafeAreaTopPaddingEffect : PlatformEffect
    {
        private Thickness _padding;
        
        protected override void OnAttached()
        {
            if (Element is Layout layout)
            {
                var thickness = ((SafeAreaTopPaddingEffect)Element.Effects.FirstOrDefault(e => e is SafeAreaTopPaddingEffect)).Fallback;
                    
                // OnDetached restores this saved value, so any padding set by other code while the
                // effect is attached is overwritten at that point.
                _padding = layout.Padding;
                layout.Padding = new Thickness(_padding.Left, _padding.Top + thickness.Top, _padding.Right, _padding.Bottom);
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
