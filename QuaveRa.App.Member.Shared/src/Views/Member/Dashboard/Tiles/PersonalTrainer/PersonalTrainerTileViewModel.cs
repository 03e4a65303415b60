/*
 * Handles taps on the personal trainer dashboard tile by fetching the current gym of interest and
 * then requesting modal navigation to a trainer list page. That gym's Id goes along as a
 * navigation parameter.
 */
using QuaveRa.App.Member.Shared.AppModels.Gyms;
using QuaveRa.App.Member.Shared.Services.Gyms;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Views.Member.Dashboard.Tiles.PersonalTrainer
{
    public class PersonalTrainerTileViewModel : TileViewModelBase
    {
        private readonly IGymInfoService _gymInfoService;

        public PersonalTrainerTileViewModel(IGymInfoService gymInfoService, IViewModelBaseServices baseViewModelServices) : base(baseViewModelServices)
        {
            _gymInfoService = gymInfoService;
        }

        internal override async Task TileTappedAsync(object commandParameter)
        {
            // The gym must be fetched before navigating, because its Id goes into the parameters;
            // if null comes back, reading Id throws before any navigation is requested.
            Gym selectedGym = await _gymInfoService.GetCurrentGymOfInterest();

            const string pageName = "PersonalTrainerListPage";
            var parameters = new Prism.Navigation.NavigationParameters();
            parameters.Add("PersonalTrainerGymId", selectedGym.Id);
            await OnNavigateModalRequest(pageName, parameters);
        }
    }
}
