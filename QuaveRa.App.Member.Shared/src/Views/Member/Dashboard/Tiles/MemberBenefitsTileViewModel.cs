/*
 * Dashboard tile view model that, when tapped, requests modal navigation to the member benefits
 * URL taken from the injected URL provider.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Providers.Urls;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles;

public class MemberBenefitsTileViewModel : TileViewModelBase
{
    private readonly IUrlProvider _urlProvider;

    public MemberBenefitsTileViewModel(IViewModelBaseServices baseViewModelServices, IUrlProvider urlProvider) : base(baseViewModelServices)
    {
        _urlProvider = urlProvider;
    }
        
    internal override async Task TileTappedAsync(object isDeepLink)
    {
        // The deep-link argument is ignored, so every tap navigates the same way.
        await OnNavigateModalRequest(_urlProvider.MemberBenefitsUrl, null);
    }
}
