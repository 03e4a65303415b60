/*
 * One user agent string constant for the member app.
 */
namespace QuaveRa.Common.Contracts
{
    public static class UserAgentConstants
    {
        public const string MemberAppUserAgent = "QuaveRaMemberApp";
    }
}
