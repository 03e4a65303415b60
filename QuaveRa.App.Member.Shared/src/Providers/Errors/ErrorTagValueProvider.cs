/*
 * Supplies fixed tag value strings, most of them equal to their property names through nameof, so
 * renaming such a property changes the string it returns.
 */
using QuaveRa.App.Common.Providers;

namespace QuaveRa.App.Member.Shared.Providers.Errors
{
    public class ErrorTagValueProvider : IErrorTagValueProvider
    {
        public string True => nameof(True);
        public string False => nameof(False);
        public string PushNotificationToken => nameof(PushNotificationToken);
        public string FlushCache => nameof(FlushCache);
        public string Translation => nameof(Translation);
        public string Debug => nameof(Debug);
        public string ReportMobileVersion => nameof(ReportMobileVersion);
        public string ShareReferralCode => nameof(ShareReferralCode);
        public string InviteBuddy => nameof(InviteBuddy);
        /// <summary>
        /// Returns "ClearTempClassSearchFilters", which differs from the property name and stays
        /// the same if the property is renamed.
        /// </summary>
        public string ClearTempActivitySearchFilters => "ClearTempClassSearchFilters";
        public string VideoUrl => nameof(VideoUrl);
    }
}
