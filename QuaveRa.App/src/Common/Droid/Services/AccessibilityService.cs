/*
 * Reports whether a screen reader is active by reading the system accessibility manager's touch
 * exploration state.
 */
using Android.Content;
using Android.Views.Accessibility;
using QuaveRa.App.Common.Services;

namespace QuaveRa.App.Common.Droid.Services
{
    public class AccessibilityService : IAccessibilityService
    {
        private readonly AccessibilityManager _accessibilityManager;

        public AccessibilityService(Context context)
        {
            _accessibilityManager = (AccessibilityManager) context.GetSystemService(Context.AccessibilityService);
        }

        public bool IsVoiceOverEnabled()
        {
            // Touch exploration is switched on while a touch-driven screen reader is running.
            return _accessibilityManager.IsTouchExplorationEnabled;
        }
    }
}
