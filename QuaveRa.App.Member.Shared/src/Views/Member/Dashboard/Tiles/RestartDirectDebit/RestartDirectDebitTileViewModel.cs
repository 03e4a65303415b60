/*
 * Handles taps on the restart-direct-debit dashboard tile: it fetches the member's membership
 * options from the cached client, takes the rejoin option's target URL, and asks the base class to
 * open that URL modally with a campaign parameter.
 */
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Member.Shared.AppModels.Membership;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using Prism.Navigation;
using Xamarin.Forms;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.RestartDirectDebit
{
    public class RestartDirectDebitTileViewModel : TileViewModelBase
	{
        private readonly ICachedMembershipClient _membershipClient;

        public RestartDirectDebitTileViewModel(ICachedMembershipClient membershipClient,
            IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            _membershipClient = membershipClient;
		}

        internal override async Task TileTappedAsync(object isAutoNavigate)
		{
            var url = await BuildRejoinUrl();
            var navParams = new NavigationParameters { { "utmCampaign", "hiddencanx_cta" } };

            await OnNavigateModalRequest(url, navParams);
        }

        private async Task<string> BuildRejoinUrl()
        {
            var currentMemberOptions = await _membershipClient.GetMembershipOptionsAsync();
            // Yields null when no option has type Rejoin, and that null is what TileTappedAsync
            // then passes to OnNavigateModalRequest.
            return currentMemberOptions.FirstOrDefault(o => o.Option == MembershipOptionType.Rejoin)?.TargetUrl;
        }
    }
}
