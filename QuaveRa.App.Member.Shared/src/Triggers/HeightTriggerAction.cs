/*
 * Animates an element's HeightRequest from InitialHeight to FinalHeight over a fixed 500
 * milliseconds with spring-out easing, always starting at InitialHeight rather than the current
 * height.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Triggers
{
    public sealed class HeightTriggerAction : TriggerAction<VisualElement>
    {
        public double InitialHeight { get; set; }
        public double FinalHeight { get; set; }

        protected override void Invoke(VisualElement sender)
        {
            sender.Animate(nameof(HeightTriggerAction),
                d => sender.HeightRequest = d,
                InitialHeight,
                FinalHeight,
                16,
                500,
                Easing.SpringOut);
        }
    }
}
