/*
 * Shared base for culture services. Subclasses choose the preferred supported culture code and
 * apply their own changes, while SetCultureToPreferredCulture can let the active group brand
 * override that code and then installs it as the current and default culture. The list of
 * supported cultures also comes from the active group brand.
 */
using System.Collections.Immutable;
using System.Globalization;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Corporate.Providers;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches.GroupBrands;

namespace QuaveRa.App.Member.Shared.Corporate.Culture.Services
{
    public abstract class CultureServiceBase : ICultureService
    {
        private readonly IGroupBrandsFeatureSwitches _featureSwitches;
        protected readonly IGroupBrandProvider _groupBrandProvider;

        public CultureInfo CurrentCulture { get; set; }
        public abstract string GetPreferredSupportedCulture();
        protected abstract void SetCultureToPreferredCultureInternal(string preferredCultureCode);
        /// <summary>
        /// True only when the active brand lists two or more cultures.
        /// </summary>
        public bool SupportsMultipleCultures => GetSupportedCultures().Length > 1;

        protected CultureServiceBase
        (
            IGroupBrandsFeatureSwitches featureSwitches,
            IGroupBrandProvider groupBrandProvider
        )
        {
            _featureSwitches = featureSwitches;
            _groupBrandProvider = groupBrandProvider;
            // Starts from the UI culture in effect at construction until
            // SetCultureToPreferredCulture runs.
            CurrentCulture = CultureInfo.CurrentUICulture;
        }

        public void SetCultureToPreferredCulture()
        {
            var cultureCode = GetPreferredSupportedCulture();

            if (_featureSwitches.EnableLanguageOverride)
            {
                var activeGroupBrand = _groupBrandProvider.GetActiveGroupBrand();
                cultureCode = activeGroupBrand.BrandOverrideCulture(cultureCode);
            }

            // The language override applies only when the feature switch is on; otherwise the
            // subclass's preferred code is used as is.
            CurrentCulture = new(cultureCode);

            CultureInfo.CurrentCulture = CurrentCulture;
            CultureInfo.CurrentUICulture = CurrentCulture;
            // Setting the default-thread values as well as the current-thread ones means threads
            // started later use the same culture.
            CultureInfo.DefaultThreadCurrentCulture = CurrentCulture;
            CultureInfo.DefaultThreadCurrentUICulture = CurrentCulture;
            // The subclass hook runs last and receives the possibly overridden code.
            SetCultureToPreferredCultureInternal(cultureCode);
        }

        protected ImmutableArray<string> GetSupportedCultures()
        {
            var activeGroupBrand = _groupBrandProvider.GetActiveGroupBrand();
            return activeGroupBrand.GetSupportedCultures();
        }
    }
}
