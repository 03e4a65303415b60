/*
 * View model for a welcome screen. It shows a list of benefits, filtered and ordered by ids from
 * app configuration, and offers login, trial and join commands that navigate to other pages.
 * Feature switches, read once in the constructor, decide whether back navigation is wired, whether
 * join/rejoin is enabled and whether the trial command can run. Benefits are loaded when the page
 * is initialized, and arriving on the page records the end of a navigation timing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Navigation;
using QuaveRa.App.Member.Shared.Providers.WelcomeBenefits;
using QuaveRa.App.Member.Shared.Services.Configuration;
using QuaveRa.App.Common.Configs;

namespace QuaveRa.App.Member.Shared.Views.Welcome.WelcomePage
{
    public class WelcomePageViewModel : ViewModelBase
    {
        private readonly IWelcomeBenefitsProvider _welcomeBenefitsProvider;
        private readonly IUrlService _urlService;
        private readonly IAppConfiguration _appConfiguration;

        private IList<WelcomeBenefit> welcomeBenefits;
        public IList<WelcomeBenefit> WelcomeBenefits
        {
            get => welcomeBenefits;
            private set
            {
                // Skips the change notification when the same list instance is assigned again, or
                // when both values are null.
                if (Equals(WelcomeBenefits, value))
                    return;

                welcomeBenefits = value;
                OnPropertyChanged(nameof(WelcomeBenefits));
            }
        }

        public bool IsJoinOrRejoinEnabled { get; }

        private bool isTrialEnabled;
        public  bool IsTrialEnabled
        {
            get => isTrialEnabled;
            set
            {
                if (isTrialEnabled == value)
                    return;

                isTrialEnabled = value;
                OnPropertyChanged(nameof(IsTrialEnabled));
            }
        }

        public System.Windows.Input.ICommand LoginCommand { get; }
        public System.Windows.Input.ICommand TryCommand { get; }
        public System.Windows.Input.ICommand JoinCommand { get; }

        public WelcomePageViewModel(IViewModelBaseServices viewModelBaseServices,
            IWelcomeBenefitsProvider welcomeBenefitsProvider,
            IUrlService urlService,
            IAppConfiguration appConfiguration) : base(viewModelBaseServices)
        {
            _welcomeBenefitsProvider = welcomeBenefitsProvider;
            _urlService = urlService;
            _appConfiguration = appConfiguration;
            // BackCommand and the hardware back button are only set to DefaultBackAsync when this
            // switch is on.
            if (FeatureSwitchProvider.GroupBrands.ShowBrandSelectorPage)
            {
                BackCommand = HandledByPrismAsync(DefaultBackAsync);
                OnHardwareBackButton = BackCommand;
            }

            // Turning on either the join tile or the rejoin tile enables this. The property is
            // get-only, so it never raises a change notification.
            IsJoinOrRejoinEnabled = FeatureSwitchProvider.Membership.Join.ShowWelcomeTile || FeatureSwitchProvider.Membership.Rejoin.ShowWelcomeTile;
            IsTrialEnabled = FeatureSwitchProvider.Other.ShowTrialButton;
            // ObservesCanExecute re-checks CanExecute whenever IsTrialEnabled raises
            // PropertyChanged, which is why that setter notifies.
            TryCommand = HandledByPrismAsync(TryAsync)
                .ObservesCanExecute(() => IsTrialEnabled);
            LoginCommand = HandledByPrismAsync(LoginAsync);
            JoinCommand = HandledByPrismAsync(JoinAsync);
        }

        public override Task OnInitializeAsync(INavigationParameters parameters)
        {
            GetWelcomeBenefits();
            return Task.CompletedTask;
        }

        public override async Task OnNavigatedToAsync(INavigationParameters parameters)
        {
            await base.OnNavigatedToAsync(parameters);
            // This runs only after the base navigation handling has completed.
            PerformanceTracker.RecordPageNavigationEnd("WelcomePage");
        }

        private void GetWelcomeBenefits()
        {
            // Example: configured ids [3, 1] and provider benefits with ids 1, 2 and 3 give [3,
            // 1]. Configured ids that match no benefit are ignored.
            var benefitIds = _appConfiguration.WelcomeBenefits;
            WelcomeBenefits = _welcomeBenefitsProvider.Benefits
                .Where(x => benefitIds.Contains(x.Id))
                .OrderBy(o => benefitIds.IndexOf(o.Id))
                .ToList();
        }

        private Task JoinAsync() => OnNavigateRequest("JoinOrRestartPage", null);
        /// <summary>
        /// Login opens as a modal page, while join and trial push a normal page.
        /// </summary>
        private Task LoginAsync() => OnNavigateModalRequest("MemberLoginPage", null);

        private async Task TryAsync() => await OnNavigateRequest("TryFreeOrDayPassPage", null);
    }
}
