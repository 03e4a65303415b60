/*
 * Fixed user agent token that identifies the member app.
 */
namespace QuaveRa.App.Member.Shared.WellKnown
{
    public static class UserAgentConstants
    {
        public const string MemberAppUserAgent = "QuaveRaMemberApp";
    }
}
