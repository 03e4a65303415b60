/*
 * Declares reporting a culture change and a screen capture for a page; the capture confidence
 * defaults to "High".
 */
namespace QuaveRa.App.Member.Shared.Helpers.Tracking
{
    public interface IPlatformEventTrackingHelper
    {
        void ReportCultureChange(string newCultureCode, string pageName);

        void ReportScreenCaptured(string pageName, string eventConfidenceLevel = "High");
    }
}
