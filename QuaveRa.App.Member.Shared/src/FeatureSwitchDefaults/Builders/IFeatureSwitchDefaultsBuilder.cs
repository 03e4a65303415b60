/*
 * Declares a builder whose Build returns an IFeatureSwitchDefaults.
 */
using QuaveRa.App.Common.FeatureSwitchDefaults;

namespace QuaveRa.App.Member.Shared.FeatureSwitchDefaults.Builders
{
    public interface IFeatureSwitchDefaultsBuilder
    {
        IFeatureSwitchDefaults Build();
    }
}
