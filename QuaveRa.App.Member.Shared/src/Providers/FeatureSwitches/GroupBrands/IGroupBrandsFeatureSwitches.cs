/*
 * Adds flags for showing the brand selector page and for enabling language override.
 */
namespace QuaveRa.App.Member.Shared.Providers.FeatureSwitches.GroupBrands
{
    public interface IGroupBrandsFeatureSwitches : IGroupedFeatureSwitches
    {
        bool ShowBrandSelectorPage { get; }

        bool EnableLanguageOverride { get; }
    }
}
