/*
 * Backs a dashboard tile that, when tapped, looks up the guest check-in membership option and asks
 * for modal navigation to its target URL. The URL is fetched fresh on every tap through the cached
 * membership client. The tap always sends a fixed utmCampaign parameter.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Prism.Navigation;
using QuaveRa.Api.Contracts.V2;

using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Member.Shared.AppModels.Membership;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Guest
{
    [ResourceClass(Category = "GuestTileText")]
    public class GuestTileViewModel : TileViewModelBase
    {
        private string _pageTitle;
        private readonly ICachedMembershipClient _membershipClient;

        [ResourceString]
        public override string PageTitle
        {
            get => _pageTitle;
            set
            {
                // Ordinal comparison means a title that differs only in case still counts as a
                // change, while an identical value raises no PropertyChanged.
                if (string.Equals(_pageTitle, value, StringComparison.Ordinal)) return;
                _pageTitle = value;
                OnPropertyChanged(nameof(PageTitle));
            }
        }

        public GuestTileViewModel(
            ICachedMembershipClient membershipClient,
            IViewModelBaseServices baseViewModelServices) 
            : base(baseViewModelServices)
        {
            _membershipClient = membershipClient;
        }

        internal override async Task TileTappedAsync(object isAutoNavigate)
        {
            var url = await GetUrl();
            var navParams = new NavigationParameters
            {
                { "utmCampaign", "dashboard_guestjoin_cta" }
            };
            await OnNavigateModalRequest(url, navParams);
        }

        private async Task<string> GetUrl()
        {
            var options = await _membershipClient.GetMembershipOptionsAsync();
            // FirstOrDefault takes the first GuestCheckin entry, so duplicates after it are
            // ignored; with no match, GetUrl returns null and that null URL is still passed on.
            var option = options.FirstOrDefault(o => o.Option == MembershipOptionType.GuestCheckin);

            return option?.TargetUrl;
        }
    }
}
