/*
 * Animates WidthRequest from InitialWidth to FinalWidth with linear easing over Duration
 * milliseconds, default 500, starting from InitialWidth whatever the element's current width.
 */
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Triggers
{
    public sealed class WidthTriggerAction : TriggerAction<VisualElement>
    {
        public double InitialWidth { get; set; }
        public double FinalWidth { get; set; }
        public double Duration { get; set; } = 500;

        protected override void Invoke(VisualElement sender)
        {
            // The cast truncates Duration to whole milliseconds, e.g. 250.9 becomes 250.
            sender.Animate(nameof(WidthTriggerAction),
                d => sender.WidthRequest = d,
                InitialWidth,
                FinalWidth,
                16,
                (uint) Duration,
                Easing.Linear);
        }
    }
}
