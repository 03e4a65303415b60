/*
 * Contract returning a boolean default for a named feature switch key.
 */
namespace QuaveRa.App.Common.FeatureSwitchDefaults
{
    public interface IFeatureSwitchDefaults
    {
        bool GetValue(string featureSwitchKey);
    }
}
