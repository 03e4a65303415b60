/*
 * Holds the name constant "Common"; as a const, its value is compiled into every caller.
 */
using NodaTime;
using QuaveRa.App.Common;

namespace QuaveRa.App.Member.Shared.Providers.Dates
{
    public static class DateTimeProviderNameProvider
    {
        public const string Common = "Common";
    }
}
