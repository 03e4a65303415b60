/*
 * Blocked-member action for a HealthDeclaration suspension: it opens the member dashboard URL in
 * an external browser and needs no authentication.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Providers.Urls;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.Actions.MemberBlocked
{
    public class NoHealthDeclarationAction : BlockedActionBase
    {
        private readonly IExternalBrowserLaunchService _externalBrowserLaunchService;
        private readonly IUrlProvider _urlProvider;

        public override bool ExecutionRequiresAuthentication => false;
        public override bool IsWhatsAppAllowed => true;
        public override int Priority => 0;

        public override bool IsWebJourney => false;

        public NoHealthDeclarationAction(IExternalBrowserLaunchService externalBrowserLaunchService,
            IUrlProvider urlProvider, ITranslationService translationService) : base(translationService)
        {
            _externalBrowserLaunchService = externalBrowserLaunchService;
            _urlProvider = urlProvider;
        }

        public override bool CanHandle(MemberStatus memberStatus, SuspendedReason currentReason)
        {
            // Matches on the suspended reason alone, whatever the member status.
            return currentReason == SuspendedReason.HealthDeclaration;
        }
        
        public override Task ExecuteAsync()
        {
            // Same dashboard target as the debt action; new Uri throws synchronously, before any
            // task is returned, if the URL is not a valid absolute URI.
            return _externalBrowserLaunchService.OpenUriAsync(new Uri(_urlProvider.MemberDashboardUrl));
        }
    }
}
