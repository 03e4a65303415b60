/*
 * Supplies fixed tag values for error reports: "True" and "False" for flags such as Handled, and
 * names for the area an error came from. TranslationService, for example, pairs the Translation
 * value with the Type key when it logs formatting failures.
 */
using QuaveRa.App.Common.Contracts.Providers;

namespace QuaveRa.App.Common.Providers
{
    public class ErrorTagValueProvider : IErrorTagValueProvider
    {
        public string True => "True";

        public string False => "False";

        public string PushNotificationToken => "PushNotificationToken";

        public string FlushCache => "FlushCache";

        public string Translation => "Translation";

        public string Debug => "Debug";

        public string ReportMobileVersion => "ReportMobileVersion";

        public string ShareReferralCode => "ShareReferralCode";

        public string InviteBuddy => "InviteBuddy";

        public string ClearTempClassSearchFilters => "ClearTempClassSearchFilters";

        public string VideoUrl => "VideoUrl";
    }
}
