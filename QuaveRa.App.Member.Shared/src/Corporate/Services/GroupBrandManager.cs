/*
 * Switches the app to a new group and brand by persisting the choice, rebuilding culture and
 * configuration, notifying subscribers and then reloading remote data. UpdateActiveGroupBrand runs
 * the synchronous steps in a fixed order before starting the two asynchronous loads together.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.Providers;
using QuaveRa.App.Common.Providers.AppWideSettings;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Configs.Builders;
using QuaveRa.App.Member.Shared.Corporate.Events;
using QuaveRa.App.Member.Shared.FeatureSwitchDefaults.Builders;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Configuration;
using Prism.Events;

namespace QuaveRa.App.Member.Shared.Corporate.Services
{
    internal class GroupBrandManager : IGroupBrandManager
    {
        private readonly IAppWideSettingsProvider _appWideSettingsProvider;
        private readonly IAppConfigurationBuilder _appConfigurationBuilder;
        private readonly IFeatureSwitchDefaultsBuilder _featureSwitchDefaultsBuilder;
        private readonly IDynamicConfigService _dynamicConfigService;
        private readonly IFeatureSwitchProvider _featureSwitchProvider;
        private readonly ICultureService _cultureService;
        private readonly IUrlService _urlService;
        private readonly IEventAggregator _eventAggregator;

        public GroupBrandManager(
            IAppWideSettingsProvider appWideSettingsProvider,
            IAppConfigurationBuilder appConfigurationBuilder,
            IFeatureSwitchDefaultsBuilder featureSwitchDefaultsBuilder,
            IDynamicConfigService dynamicConfigService,
            IFeatureSwitchProvider featureSwitchProvider,
            ICultureService cultureService,
            IUrlService urlService,
            IEventAggregator eventAggregator)
        {
            _appWideSettingsProvider = appWideSettingsProvider;
            _appConfigurationBuilder = appConfigurationBuilder;
            _featureSwitchDefaultsBuilder = featureSwitchDefaultsBuilder;
            _dynamicConfigService = dynamicConfigService;
            _featureSwitchProvider = featureSwitchProvider;
            _cultureService = cultureService;
            _urlService = urlService;
            _eventAggregator = eventAggregator;
        }

        public async Task UpdateActiveGroupBrand(Group groupBrand)
        {
            // Stores the lowercase brand identifier, which GroupBrandProvider later reads back and
            // passes to Group.Create. It is written first so any later step that reads the
            // settings provider sees the new brand.
            _appWideSettingsProvider.UserSelectedGroupBrand = groupBrand.Brand.Identifier;

            _cultureService.SetCultureToPreferredCulture();
            
            _appConfigurationBuilder.Build();
            _featureSwitchDefaultsBuilder.Build();

            // Subscribers are notified before feature switches and URL data finish loading, so
            // handlers cannot rely on that data yet.
            _eventAggregator.GetEvent<BrandChangedEvent>().Publish(groupBrand);

            // The two loads run concurrently. If either fails, the awaited task rethrows after the
            // setting, rebuilds and event have already taken effect.
            await Task.WhenAll(
                PopulateFeatureSwitches(),
                _urlService.LoadDataAsync()
            );
        }

        /// <summary>
        /// Kept sequential so feature switches are populated only after dynamic configuration has
        /// finished initialising.
        /// </summary>
        private async Task PopulateFeatureSwitches()
        {
            await _dynamicConfigService.Initialise();
            await _featureSwitchProvider.PopulateFeatureSwitchesAsync();
        }
    }
}
