/*
 * Reads named settings, either as raw strings or as a requested type.
 */
namespace QuaveRa.Common.Contracts
{
    public interface IConfigurationProvider
    {
        string GetSetting(string settingName);
        T GetSetting<T>(string settingName);
    }
}
