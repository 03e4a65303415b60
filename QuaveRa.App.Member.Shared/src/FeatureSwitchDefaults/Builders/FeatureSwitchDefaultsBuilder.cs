/*
 * Loads the feature switch defaults from a JSON resource embedded in this assembly and binds them
 * onto the injected defaults object. Build chooses the resource from three values: the active
 * group identifier, that group's brand identifier and the lower-cased build configuration. Each
 * such combination therefore needs its own embedded file. The injected instance is filled in place
 * and then returned, so anything else holding that instance sees the loaded values.
 */
using System.Reflection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.FileProviders;
using QuaveRa.App.Common.FeatureSwitchDefaults;
using QuaveRa.App.Common.Providers.AppWideSettings;
using QuaveRa.App.Member.Shared.Corporate.Providers;

namespace QuaveRa.App.Member.Shared.FeatureSwitchDefaults.Builders
{
    public class FeatureSwitchDefaultsBuilder : IFeatureSwitchDefaultsBuilder
    {
        private const string BasePath = "FeatureSwitchDefaults.feature";
        private static readonly Assembly _assembly = typeof(FeatureSwitchDefaultsBuilder).Assembly;

        private readonly IFeatureSwitchDefaults _featureSwitchDefaults;
        private readonly IAppWideSettingsProvider _appWideSettingsProvider;
        private readonly IGroupBrandProvider _groupBrandProvider;

        public FeatureSwitchDefaultsBuilder(
            IFeatureSwitchDefaults featureSwitchDefaults,
            IAppWideSettingsProvider appWideSettingsProvider,
            IGroupBrandProvider groupBrandProvider)
        {
            _featureSwitchDefaults = featureSwitchDefaults;
            _appWideSettingsProvider = appWideSettingsProvider;
            _groupBrandProvider = groupBrandProvider;
        }

        public IFeatureSwitchDefaults Build()
        {
            var environmentPath = _appWideSettingsProvider.BuildConfiguration.ToLower();

            var groupBrand = _groupBrandProvider.GetActiveGroupBrand();
            var groupIdentifier = groupBrand.Identifier;
            var brandIdentifier = groupBrand.Brand.Identifier;

            // For example, group g, brand b and configuration Debug give
            // FeatureSwitchDefaults.feature.g.b.debug.json, which the embedded provider resolves
            // against the assembly's resource names.
            string path =  $"{BasePath}.{groupIdentifier}.{brandIdentifier}.{environmentPath}.json";

            // Optional is false, so a missing resource makes Build throw, and reload on change is
            // off.
            var builder = new ConfigurationBuilder()
                .AddJsonFile(new EmbeddedFileProvider(_assembly), path, false, false);

            var config = builder.Build();

            config.Bind(_featureSwitchDefaults, bindingOptions =>
            {
                // Non-public setters are filled too, and a JSON key with no matching member throws
                // instead of being skipped, so the file must match the model exactly.
                bindingOptions.BindNonPublicProperties = true;
                bindingOptions.ErrorOnUnknownConfiguration = true;
            });

            return _featureSwitchDefaults;
        }
    }
}
