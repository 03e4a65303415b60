/*
 * Fades an element's opacity from InitialValue to EndValue over Duration milliseconds with linear
 * easing. It makes the element visible first and hides it once a completed fade leaves it fully
 * transparent.
 */
using System;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Triggers
{
    public sealed class FadeTriggerAction : TriggerAction<VisualElement>
    {
        public double InitialValue { get; set; } = 1;
        public double EndValue { get; set; } = 0;
        public double Duration { get; set; } = 500;

        protected override void Invoke(VisualElement sender)
        {
            // Starts from the current opacity when that is already past InitialValue in the fade's
            // direction. For example, fading 1 to 0 while opacity is 0.4 starts at Math.Min(1,
            // 0.4) = 0.4 instead of jumping back to 1.
            var initialValue = InitialValue > EndValue
                ? Math.Min(InitialValue, sender.Opacity)
                : Math.Max(InitialValue, sender.Opacity);
            
            // Made visible before animating so that a hidden element can fade in.
            sender.IsVisible = true;

            // The finished callback keeps the element visible if the run was cancelled or opacity
            // is still above 0. It hides the element only when the fade completes at 0 or below.
            sender.Animate(
                nameof(FadeTriggerAction),
                new Animation(d => sender.Opacity = d, initialValue, EndValue),
                16,
                (uint) Duration,
                Easing.Linear,
                (d, c) => sender.IsVisible = c || sender.Opacity > 0);
        }
    }
}
