/*
 * Formats arguments with either a format string or a format looked up by key.
 */
namespace QuaveRa.App.Member.Shared.Services.Dates
{
    public interface IDateFormatter
    {
        string Format(string format, params object[] args);
        string FormatFromKey(string key, params object[] args);
    }
}
