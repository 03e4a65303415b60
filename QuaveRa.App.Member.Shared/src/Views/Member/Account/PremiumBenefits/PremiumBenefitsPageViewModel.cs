/*
 * View model for the premium benefits page. Each time the page is navigated to, it posts a viewed
 * event and fills UpgradeBenefits from the configured benefit ids. Its Upgrade command navigates
 * back, carrying upgrade parameters. Close and the hardware back button share one command that
 * runs the default close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Member.Shared.Extensions;
using QuaveRa.App.Member.Shared.Providers.PremiumBenefits;
using QuaveRa.App.Member.Shared.WellKnown;
using Prism.Commands;
using Prism.Navigation;

namespace QuaveRa.App.Member.Shared.Views.Member.Account.PremiumBenefits
{
    [ResourceClass(Category = "PremiumBenefitsPageText")]
    public class PremiumBenefitsPageViewModel : ViewModelBase
    {
        private readonly IAppConfiguration _appConfiguration;
        private readonly IPremiumBenefitProvider _benefitProvider;

        private IList<PremiumBenefit> _upgradeBenefits;
        public IList<PremiumBenefit> UpgradeBenefits
        {
            get => _upgradeBenefits;
            set
            {
                // Skips the change notification when an equal value is assigned again, so bound
                // views only refresh for a new list.
                if (Equals(UpgradeBenefits, value)) return;
                _upgradeBenefits = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand Upgrade { get; }
        
        public PremiumBenefitsPageViewModel(
            IViewModelBaseServices viewModelBaseServices, 
            IAppConfiguration appConfiguration,
            IPremiumBenefitProvider benefitProvider) 
            : base(viewModelBaseServices)
        {
            Upgrade = HandledByPrismAsync(UpgradeRequest);
            _appConfiguration = appConfiguration;
            _benefitProvider = benefitProvider;
            CloseCommand = HandledByPrismAsync(DefaultCloseAsync);
            // Reads the CloseCommand set just above; swapping these two lines would give the back
            // button whatever CloseCommand held before.
            OnHardwareBackButton = CloseCommand;
        }

        public override Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            // Posted on every navigation to this page, before the benefit list is rebuilt.
            UserEventService.PostEvent(WellKnownUserEvents.AppUpgradeViewed);
            SetPremiumBenefits();
            return base.OnNavigatedToAsync(parameters);
        }

        private void SetPremiumBenefits()
        {
            // The configured ids decide both which benefits show and their order. With ids [3, 1]
            // and provider benefits 1, 2, 3, the result is [3, 1]. Configured ids the provider
            // lacks add nothing.
            var benefitIds = _appConfiguration.PremiumBenefits;
            UpgradeBenefits = _benefitProvider.Benefits
                .Where(benefit => benefitIds.Contains(benefit.Id))
                .OrderBy(benefit => benefitIds.IndexOf(benefit.Id))
                .ToList();
        }

        private Task UpgradeRequest()
        {
            // The page being returned to receives these keys: an upgrade flag and a fixed campaign
            // string.
            var backParameters = new NavigationParameters
            {
                { "upgradeToPremium", true },
                { "utmCampaign", "Homepage_tile_premium_membership_summarypage" }
            };
            
            return OnNavigateBackRequest(backParameters);
        }
    }
}
