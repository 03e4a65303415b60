/*
 * Backs a dashboard onboarding tile whose tap asks for navigation to the induction bookings page,
 * with its title marked as a resource string under the category named on the class.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.Attributes;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.Onboarding
{
    [ResourceClass(Category = "OnboardingBookInductionTileText")]
    public class OnboardingBookInductionTileViewModel : TileViewModelBase
    {
        #region Resource Strings

        [ResourceString]
        private readonly string _title;

        #endregion

        public OnboardingBookInductionTileViewModel(IViewModelBaseServices baseViewModelServices) : base(
            baseViewModelServices)
        {
        }

        internal override async Task TileTappedAsync(object commandParameter)
        {
            // Awaiting the request means the tap handler completes only after the navigation call
            // does.
            await OnNavigateRequest("InductionBookingsPage");
        }
    }
}
