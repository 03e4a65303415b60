/*
 * Contract with one query reporting whether VoiceOver is enabled.
 */
namespace QuaveRa.App.Common.Services
{
    public interface IAccessibilityService
    {
        bool IsVoiceOverEnabled();
    }
}
