/*
 * Loads a DashboardConfig once, from the resource named by ResourceId, and maps dashboard tile
 * positions to the tab that shows them. Config is read in the constructor and exposed read-only.
 * GetParentTabOfTile reads the feature switches on every call, so a changed switch affects the
 * next lookup without rebuilding this object.
 */
using System.Diagnostics;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Providers.JsonConfigProvider;

namespace QuaveRa.App.Member.Shared.Providers.DashboardTiles
{
    public class DashboardConfigProvider : IDashboardConfigProvider
    {
        private const string ResourceId = "Resources.Config.Dashboard.json";
        private readonly IFeatureSwitchProvider _featureSwitchProvider;
        private readonly IJsonConfigProvider _jsonConfigProvider;
        public DashboardConfig Config { get; }

        private readonly int _yourGymRangeMin = 0; // First tile position of YOUR GYM Tab
        private readonly int _yourGymRangeMax = 1999; // Last tile position of YOUR GYM Tab
        private readonly int _youRangeMin = 2000; // First tile position of YOU Tab
        private readonly int _youRangeMax = 5999; // Last tile position of YOU Tab
        private readonly int _yourHealthMin = 6000; // First tile position of YOUR HEALTH Tab
        private readonly int _yourHealthMax = 7999; // Last tile position of YOUR HEALTH Tab

        public DashboardConfigProvider(IFeatureSwitchProvider featureSwitchProvider, IJsonConfigProvider jsonConfigProvider)
        {
            _jsonConfigProvider = jsonConfigProvider;
            // The JSON provider field must be assigned before this call because GetConfig is
            // reached through that field. Config cannot change after construction.
            Config = _jsonConfigProvider.GetConfig<DashboardConfig>(ResourceId);
            _featureSwitchProvider = featureSwitchProvider;
        }
        /// <summary>
        /// The position ranges are inclusive and run without gaps from 0 to 7999. With the
        /// single-column switch on, every position maps to You. Otherwise 150 gives YourGym and
        /// 2000 gives You. 6500 gives YourHealth only when the health sub-tab switch is on; with it
        /// off, 6500 falls through to You. Negative positions and anything above 7999 also map to
        /// You.
        /// </summary>
        public Enums.DashboardTabs GetParentTabOfTile(int position)
        {
            if (!_featureSwitchProvider.Other.ShowSingleColumnDashboard)
            {
                switch (position)
                {
                    case var _ when position >= _yourGymRangeMin && position <= _yourGymRangeMax:
                        return Enums.DashboardTabs.YourGym;
                    case var _ when position >= _youRangeMin && position <= _youRangeMax:
                        return Enums.DashboardTabs.You;
                    case var _ when position >= _yourHealthMin && position <= _yourHealthMax && _featureSwitchProvider.Health.ShowSubTab:
                        return Enums.DashboardTabs.YourHealth;
                }
            }
            return Enums.DashboardTabs.You;
        }

        /// <summary>
        /// Calls to this method are compiled only when DEBUG is defined. It reads each public
        /// property of the loaded TileOrder by reflection and passes over int values of zero.
        /// </summary>
        [Conditional("DEBUG")]
        private void Validate()
        {
            var props = Config.TileOrder.GetType().GetProperties();
            foreach (var prop in props)
            {
                var val = prop.GetValue(Config.TileOrder);
                if (val is int value)
                {
                    if (value == 0)
                        continue;
                }
            }
        }
    }
}
