/*
 * Declares one operation that turns a version number and a version name into a single string.
 */
namespace QuaveRa.App.Common.Contracts.Helpers
{
    public interface IAppVersionHelper
    {
        string GetVersionNumber(string versionNumber, string versionName);
    }
}
