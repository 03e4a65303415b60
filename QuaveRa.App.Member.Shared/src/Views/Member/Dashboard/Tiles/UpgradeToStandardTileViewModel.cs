/*
 * Dashboard tile that, when tapped, opens the upgrade browser through the injected upgrade service
 * with fixed parameters requesting the core upgrade and tagging the homepage-tile campaign.
 */
using System;
using System.Threading.Tasks;

using QuaveRa.App.Member.Shared.Services.Membership;

using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles
{
	public class UpgradeToStandardTileViewModel : TileViewModelBase
	{
		private readonly IShowUpgradeService _showUpgradeService;

		public UpgradeToStandardTileViewModel(IViewModelBaseServices baseViewModelServices,
											  IShowUpgradeService showUpgradeService) : base(baseViewModelServices)
		{
			_showUpgradeService = showUpgradeService;
		}

		internal override async Task TileTappedAsync(object isAutoNavigate)
		{
			// A new parameter set is built on every tap, so no state carries between taps.
			var navParams = new NavigationParameters
			{
				{ "upgradeToCore", true },
				{ "CampaignTag", "Homepage_tile_core_membership_summarypage" },
				{ "utmContentOverride", "Dashboard" }
			};

			// The base class's OnNavigateRequest is passed along for the service to call.
			await _showUpgradeService.NavigateToUpgradeBrowser(navParams, OnNavigateRequest);
		}
	}
}
