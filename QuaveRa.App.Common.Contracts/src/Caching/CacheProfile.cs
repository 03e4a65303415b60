/*
 * Cache lifetimes counted in minutes, so Hour is 60 and Day is 1440; Infinite uses the sentinel
 * -1.
 */
namespace QuaveRa.App.Common.Contracts.Caching
{
    public enum CacheProfile
    {
        Infinite = -1,
        OneMinute = 1,
        FiveMinutes = 5,
        FifteenMinutes = 15,
        Hour = 60,
        Day = 1440,
        HalfDay = 720,
        /// <summary>
        /// 60 * 24 * 7 evaluates to 10080.
        /// </summary>
        Week = 60 * 24 * 7, // mins in day * 7
        Month = 60 * 24 * 30, // mins in day * 30
        Year = 15768000,
    }
}
