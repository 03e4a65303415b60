/*
 * A routing effect named QuaveRa.TouchEffect. OnTouchAction raises TouchAction with the given
 * element as sender, and does nothing when no handler is attached.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Common.Effects.TouchEffect
{
    public class TouchEffect : RoutingEffect
    {
        public bool Capture { get; set; }

        public event TouchActionEventHandler TouchAction;

        public TouchEffect() : base($"{nameof(QuaveRa)}.{nameof(TouchEffect)}")
        { }

        public void OnTouchAction(Element element, TouchActionEventArgs args)
        {
            TouchAction?.Invoke(element, args);
        }
    }
}
