/*
 * Time units from seconds to days, smallest first, numbered 0 to 3.
 */
namespace QuaveRa.App.Member.Shared.Extensions
{
    public enum TimeUnit
    {
        Seconds,
        Minutes,
        Hours,
        Days
    }
}
