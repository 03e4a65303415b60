using System.Reflection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.FileProviders;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Common.Configs.Extensions;
using QuaveRa.App.Member.Shared.Corporate.Providers;

namespace QuaveRa.App.Member.Shared.Configs.Builders
{
    /// <summary>
    /// Fills the app's one IAppConfiguration, again whenever the brand changes: the embedded
    /// settings, then the active brand's embedded settings, then environment variables, each
    /// overriding the one before. Nested keys in environment variables use "__", e.g.
    /// IdentityServer__Brands__Authority.
    /// </summary>
    public class AppConfigurationBuilder : IAppConfigurationBuilder
    {
        private const string BasePath = "Configs.appsettings";
        private static readonly Assembly _assembly = typeof(AppConfigurationBuilder).Assembly;

        private readonly IAppConfiguration _appConfiguration;
        private readonly IGroupBrandProvider _groupBrandProvider;

        public AppConfigurationBuilder(IAppConfiguration appConfiguration, IGroupBrandProvider groupBrandProvider)
        {
            _appConfiguration = appConfiguration;
            _groupBrandProvider = groupBrandProvider;
        }

        public IAppConfiguration Build()
        {
            var groupBrand = _groupBrandProvider.GetActiveGroupBrand();
            var fileProvider = new EmbeddedFileProvider(_assembly);

            // The NodaTime reader keeps dates and durations as text, for the binder to convert.
            var configuration = new ConfigurationBuilder()
                .AddNodaTimeJsonFile(fileProvider, $"{BasePath}.json")
                .AddNodaTimeJsonFile(fileProvider, $"{BasePath}.{groupBrand.Identifier}.{groupBrand.Brand.Identifier}.json", optional: true)
                .AddEnvironmentVariables()
                .Build();

            // Binding adds to lists that already hold items, so a rebuild empties them first.
            _appConfiguration.ClearConfigurationLists();
            configuration.Bind(_appConfiguration);

            return _appConfiguration;
        }
    }
}
