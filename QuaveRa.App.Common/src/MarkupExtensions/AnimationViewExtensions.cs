/*
 * Animates a label's number toward a target through the Xamarin.Forms Animate API, passing each
 * integer step to a callback and exposing completion as a task. CancelAnimation aborts the same
 * named animation.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace QuaveRa.App.Common.MarkupExtensions
{
    public static class AnimationViewExtensions
    {
        public static Task<bool> NumberTo(this Label self, int startNumber, int targetNumber, Action<int> updateCallback, Action<int, bool> completeCallback, uint length = 250, Easing easing = null)
        {
            var taskComplete = new TaskCompletionSource<bool>();
            // The name "NumberTo" is what CancelAnimation aborts by. A rate of 33 ms gives about
            // 30 updates a second, and the task completes with the same flag that is passed to
            // completeCallback.
            self.Animate("NumberTo", scale => Transform(scale, startNumber, targetNumber), updateCallback, 33, length, easing ?? Easing.Linear, (v, c) =>
            {
                completeCallback.Invoke(v, c);
                taskComplete.SetResult(c);
            });

            return taskComplete.Task;
        }

        /// <summary>
        /// Scales the target instead of interpolating from the start, then clamps up to
        /// startNumber. With start 10 and target 100, scale 0.05 gives 5, which is raised to 10,
        /// and scale 0.5 gives 50.
        /// </summary>
        private static int Transform(double scale, int startNumber, int targetNumber)
        {
            return Math.Max(Convert.ToInt32(targetNumber * scale), startNumber);
        }

        public static void CancelAnimation(this VisualElement self)
        {
            self.AbortAnimation("NumberTo");
        }
    }
}
