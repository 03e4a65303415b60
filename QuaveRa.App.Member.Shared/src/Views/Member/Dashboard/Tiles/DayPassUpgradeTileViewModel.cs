using System.Threading.Tasks;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Providers.Urls;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles
{
    /// <summary>
    /// Dashboard tile for day-pass members: opens the membership join journey in the browser,
    /// tagged with the day-pass tile's campaign.
    /// </summary>
    public class DayPassUpgradeTileViewModel : TileViewModelBase
    {
        private readonly IUrlProvider _urlProvider;

        public DayPassUpgradeTileViewModel(IViewModelBaseServices baseViewModelServices, IUrlProvider urlProvider) : base(baseViewModelServices)
        {
            _urlProvider = urlProvider;
        }

        internal override Task TileTappedAsync(object isAutoNavigate)
        {
            var navParams = new NavigationParameters
            {
                { "utmCampaign", "Homepage_tile_daypass_join_membership_summarypage" }
            };

            return OnNavigateModalRequest(_urlProvider.MemberJoinUrl, navParams);
        }
    }
}
