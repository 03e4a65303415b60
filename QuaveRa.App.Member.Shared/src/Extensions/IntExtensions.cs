/*
 * Turns an integer count into a NodaTime Duration in the chosen unit.
 */
using NodaTime;

namespace QuaveRa.App.Member.Shared.Extensions
{
    public static class IntExtensions
    {
        public static Duration ToDuration(this int value, TimeUnit unit)
        {
            switch (unit)
            {
                case TimeUnit.Seconds:
                    return Duration.FromSeconds(value);
                case TimeUnit.Minutes:
                    return Duration.FromMinutes(value);
                case TimeUnit.Hours:
                    return Duration.FromHours(value);
                case TimeUnit.Days:
                    return Duration.FromDays(value);
                // Any TimeUnit value not listed falls back to minutes, so 5 with an unlisted unit
                // gives five minutes.
                default:
                    return Duration.FromMinutes(value);
            }
        }
    }
}
