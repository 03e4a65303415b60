/*
 * Base for view models that offer membership upgrades. It loads the premium and core upgrade
 * options when initialised and again whenever the member account is reset, and it routes upgrade
 * requests to the upgrade browser through the show-upgrade service. The campaign tag passed to
 * either upgrade method is stored in a field and read when the browser parameters are built, so a
 * later premium upgrade triggered by navigation reuses the last tag.
 */
using System.Threading.Tasks;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Events;
using QuaveRa.App.Member.Shared.Models.Member;
using QuaveRa.App.Member.Shared.Services.Membership;

namespace QuaveRa.App.Member.Shared.Views
{
    public abstract class ShowUpgradeViewModelBase : ViewModelBase
    {
        readonly IShowUpgradeService _showUpgradeService;

        /// <summary>
        /// Shared by both upgrade paths, and null until UpgradeToPremiumAsync or UpgradeToCoreAsync
        /// has run.
        /// </summary>
        string _upgradeUrlCampaignTag;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private UpgradeOptionModel _premium = new UpgradeOptionModel();
        protected UpgradeOptionModel Premium
        {
            get => _premium;
            private set
            {
                if (Equals(_premium, value)) return;
                _premium = value;
                OnPropertyChanged();
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private UpgradeOptionModel _core = new UpgradeOptionModel();
        protected UpgradeOptionModel Core
        {
            get => _core;
            private set
            {
                if (Equals(_core, value)) return;
                _core = value;
                OnPropertyChanged();
            }
        }

        protected ShowUpgradeViewModelBase(IViewModelBaseServices viewModelBaseServices, IShowUpgradeService showUpgradeService) : base(viewModelBaseServices)
        {
            _showUpgradeService = showUpgradeService;

            // Each account reset event refreshes the options and then calls the subclass hook.
            this.SubscribeToEvent<MemberAccountDetailsResetEvent>(OnAccountResetInternalAsync);
        }

        public override async Task OnInitializeAsync(INavigationParameters parameters)
        {
            await base.OnInitializeAsync(parameters);
            // The refresh is not awaited, so initialisation returns without waiting for the
            // options to load.
            FireAndForgetStatusHelper.Run(InternalRefreshAsync());
        }

        private async Task OnAccountResetInternalAsync()
        {
            // OnAccountResetAsync is called only after the awaited refresh task completes.
            await FireAndForgetStatusHelper.Run(InternalRefreshAsync());
            await OnAccountResetAsync();
        }

        protected abstract Task<bool> OnAccountResetAsync();

        private Task InternalRefreshAsync()
        {
            // Premium is fetched before Core; if the premium call throws, Core keeps its old
            // value.
            return ExecuteAsNewTaskAsync(async () =>
            {
                Premium = await _showUpgradeService.GetPremiumUpgradeOption();
                Core = await _showUpgradeService.GetStandardUpgradeOption();
            });
        }

        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            await base.OnNavigatedToAsync(parameters);

            // Any navigation carrying an "upgradeToPremium" key goes straight to the upgrade
            // browser, skipping the benefits check, with the stored campaign tag.
            if (parameters.ContainsKey("upgradeToPremium"))
            {
                await UpgradeToPremiumInternalAsync();
            }
        }

        internal async Task UpgradeToPremiumAsync(string campaignTag)
        {
            _upgradeUrlCampaignTag = campaignTag;

            // With the benefits switch on, only the benefits page opens and the browser is not
            // reached from here.
            if (FeatureSwitchProvider.Membership.Upgrade.Premium.ShowBenefits)
            {
                await OnNavigateModalRequest("PremiumBenefitsPage");
            }
            else
            {
                await UpgradeToPremiumInternalAsync();
            }
        }

        private Task UpgradeToPremiumInternalAsync()
        {
            return _showUpgradeService.NavigateToUpgradeBrowser(new NavigationParameters
                                                                {
                                                                    {"utmCampaign", _upgradeUrlCampaignTag},
                                                                    {"upgradeToPremium", true}
                                                                }, OnNavigateRequest);
        }

        internal Task UpgradeToCoreAsync(string campaignTag)
        {
            _upgradeUrlCampaignTag = campaignTag;

            return _showUpgradeService.NavigateToUpgradeBrowser(new NavigationParameters
                                                                {
                                                                    {"utmCampaign", _upgradeUrlCampaignTag},
                                                                    {"upgradeToCore", true}
                                                                }, OnNavigateRequest);
        }
    }
}
