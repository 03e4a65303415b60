/*
 * Dashboard tile that, when tapped, fetches the member's freeze options from the freeze-membership
 * service and passes them, with localized dialog text, to that service's unfreeze call.
 */
using System.Threading.Tasks;
using QuaveRa.App.Member.Shared.Services.Membership;
using QuaveRa.App.Member.Shared.Text;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles
{
    public class UnfreezeTileViewModel : TileViewModelBase
    {
        private readonly IFreezeMembershipService _freezeMembershipService;
        private readonly UnfreezeMembershipDialogText _unfreezeDialogText = new UnfreezeMembershipDialogText();

        public UnfreezeTileViewModel(IViewModelBaseServices baseViewModelServices,
            IFreezeMembershipService freezeMembershipService)
            : base(baseViewModelServices)
        {
            _freezeMembershipService = freezeMembershipService;

            // Fills the dialog text object's properties from translations under the
            // "UnfreezeTileText" key once, at construction, so every tap reuses the same resolved
            // text.
            TranslationService.ResolveProperties(_unfreezeDialogText, "UnfreezeTileText");
        }

        internal override async Task TileTappedAsync(object isAutoNavigate)
        {
            var frozenOptions = await _freezeMembershipService.GetFreezeOptions();

            // Unfreeze
            await _freezeMembershipService.UnfreezeMembership(frozenOptions, _unfreezeDialogText);
        }
    }
}
