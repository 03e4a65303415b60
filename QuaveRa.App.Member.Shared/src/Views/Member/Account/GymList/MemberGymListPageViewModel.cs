/*
 * Shows the gym list and search from GymFilterViewModelBase and adds what happens when a gym is
 * tapped: NavigateToGymCommand passes the tapped GymFilterItemModel to NavigateToGymAsync, which
 * fills the gym URL template with that gym's id and asks for a modal navigation to the result.
 * Close, back and the hardware back button use the default handlers, and the last two share one
 * command object.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Contracts.Helpers;
using QuaveRa.App.Member.Shared.Helpers.Urls;
using QuaveRa.App.Member.Shared.Models.Gym;
using QuaveRa.App.Member.Shared.Providers.Urls;
using QuaveRa.App.Member.Shared.Services.Gyms;
using QuaveRa.App.Member.Shared.Services.UI;
using QuaveRa.App.Member.Shared.Views.Filters.Gyms;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.GymList
{
    /// <summary>
    /// "Your gyms": the grouped gym list with search; a tapped gym opens its page on the website.
    /// </summary>
    [ResourceClass(Category = "MemberGymListPageText")]
    public class MemberGymListPageViewModel : GymFilterViewModelBase
    {
        private readonly IUrlProvider _urlProvider;
        private readonly IUrlHelper _urlHelper;

        [ResourceString]
        public override string PageTitle { get; set; }

        public ICommand NavigateToGymCommand { get; }

        public MemberGymListPageViewModel(
            IUrlProvider urlProvider,
            IUrlHelper urlHelper,
            IViewModelBaseServices baseViewModelServices,
            IGymInfoService gymInfoService,
            IDelayService delayService)
            : base(baseViewModelServices, gymInfoService, delayService)
        {
            _urlProvider = urlProvider;
            _urlHelper = urlHelper;

            // The command is typed to GymFilterItemModel, so the bound command parameter has to be
            // that item for NavigateToGymAsync to receive the gym.
            NavigateToGymCommand = this.HandledByPrismAsync<GymFilterItemModel>(NavigateToGymAsync);
            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
            BackCommand = HandledByPrismAsync(DefaultBackAsync);
            // Hardware back reuses BackCommand, so both take the same default back path.
            OnHardwareBackButton = BackCommand;
        }

        private Task NavigateToGymAsync(GymFilterItemModel gym)
        {
            // Only the "gymId" variable is supplied; where the id lands in the URL is up to the
            // template from the URL provider.
            var url = _urlHelper.ResolveUrlTemplateVariables(_urlProvider.GymUrl, new UrlTemplateVariables
            {
                { "gymId", gym.Id }
            });

            return OnNavigateModalRequest(url, null);
        }
    }
}
