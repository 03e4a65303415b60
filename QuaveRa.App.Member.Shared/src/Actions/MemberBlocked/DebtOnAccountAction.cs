/*
 * Blocked-member action for members whose status is DebtOnAccount: it opens the member dashboard
 * URL in an external browser, and whether it counts as a web journey comes from a feature switch.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Providers.Urls;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.Actions.MemberBlocked
{
    public class DebtOnAccountAction : BlockedActionBase
    {
        private readonly IExternalBrowserLaunchService _externalBrowserLaunchService;
        private readonly IUrlProvider _urlProvider;
        private readonly IFeatureSwitchProvider _featureSwitchProvider;

        public override bool ExecutionRequiresAuthentication => false;
        public override bool IsWhatsAppAllowed => true;
        public override int Priority => 0;
        /// <summary>
        /// Expression-bodied, so the switch is read again on every access rather than fixed at
        /// construction.
        /// </summary>
        public override bool IsWebJourney => _featureSwitchProvider.Membership.Block.EnableWebJourneyForDebtPayments;

        public DebtOnAccountAction(IExternalBrowserLaunchService externalBrowserLaunchService,
            IUrlProvider urlProvider, ITranslationService translationService,
            IFeatureSwitchProvider featureSwitchProvider) : base(translationService)
        {
            _externalBrowserLaunchService = externalBrowserLaunchService;
            _urlProvider = urlProvider;
            _featureSwitchProvider = featureSwitchProvider;
        }

        public override bool CanHandle(MemberStatus memberStatus, SuspendedReason currentReason)
        {
            // Only the status is checked; the suspended reason is ignored.
            return memberStatus == MemberStatus.DebtOnAccount;
        }
        
        public override Task ExecuteAsync()
        {
            // Because this method is not async, a dashboard URL that is not a valid absolute URI
            // makes new Uri throw straight to the caller instead of faulting the returned task.
            return _externalBrowserLaunchService.OpenUriAsync(new Uri(_urlProvider.MemberDashboardUrl));
        }
    }
}
