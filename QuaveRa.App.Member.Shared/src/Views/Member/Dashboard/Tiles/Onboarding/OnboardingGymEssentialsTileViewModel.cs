/*
 * Dashboard onboarding tile view model that adds nothing beyond what TileViewModelBase provides.
 */
using QuaveRa.App.Member.Shared.State;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Onboarding
{
    public class OnboardingGymEssentialsTileViewModel : TileViewModelBase
    {
        /// <summary>
        /// Hands the shared view-model services to the base class unchanged.
        /// </summary>
        public OnboardingGymEssentialsTileViewModel(IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
        }
    }
}
