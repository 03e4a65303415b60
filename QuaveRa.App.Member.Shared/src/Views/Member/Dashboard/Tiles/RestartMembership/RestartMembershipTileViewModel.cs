/*
 * Handles a tap on the dashboard tile by reading the member's membership options from the cached
 * client, taking the target URL of the restart option, and requesting modal navigation to it with
 * a campaign tag. The URL lookup is awaited before navigation starts.
 */
namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.RestartMembership
{
	using System.Linq;
	using System.Threading.Tasks;
	using QuaveRa.App.Member.Shared.AppModels.Membership;
	using QuaveRa.App.Member.Shared.CachedClients.Contracts;
	using QuaveRa.Api.Contracts.V2;
	using Prism.Navigation;

	public class RestartMembershipTileViewModel : TileViewModelBase
	{
		private readonly ICachedMembershipClient _membershipClient;

		public RestartMembershipTileViewModel(
			ICachedMembershipClient membershipClient,
			IViewModelBaseServices baseViewModelServices)
			: base(baseViewModelServices)
		{
			_membershipClient = membershipClient;
		}

		/// <summary>
		/// The isAutoNavigate argument is never read, so every call does the same lookup and
		/// navigation.
		/// </summary>
		internal override async Task TileTappedAsync(object isAutoNavigate)
		{
			var url = await BuildRejoinUrl();

			var navParams = new NavigationParameters
			{
				{ "utmCampaign", "dashboard_rejoin_cta" }
			};

			await OnNavigateModalRequest(url, navParams);
		}

		private async Task<string> BuildRejoinUrl()
		{
			var currentMemberOptions = await _membershipClient.GetMembershipOptionsAsync();

			// If no option has type RestartMember, FirstOrDefault returns null and the method
			// returns a null URL.
			var restartOption = currentMemberOptions.FirstOrDefault(o => o.Option == MembershipOptionType.RestartMember);

			return restartOption?.TargetUrl;
		}
	}
}
