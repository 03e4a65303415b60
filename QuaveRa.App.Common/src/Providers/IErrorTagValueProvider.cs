/*
 * Contract supplying the string values used as error tags: True and False strings, plus one value
 * per named action such as FlushCache, Debug, ShareReferralCode or InviteBuddy, and a VideoUrl
 * value.
 */
namespace QuaveRa.App.Common.Providers
{
    public interface IErrorTagValueProvider
    {
        string True { get; }

        string False { get; }

        string PushNotificationToken { get; }

        string FlushCache { get; }

        string Translation { get; }

        string Debug { get; }

        string ReportMobileVersion { get; }

        string ShareReferralCode { get; }

        string InviteBuddy { get; }

        string ClearTempActivitySearchFilters { get; }

        string VideoUrl { get; }
    }
}
