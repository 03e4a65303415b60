/*
 * Blocked-member action for blacklisted accounts: it matches on either the member status or the
 * suspended reason, needs no authentication and responds by closing the application.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.Actions.MemberBlocked
{
    public class BlacklistedAccountAction : BlockedActionBase
    {
        private readonly ICloseAppService _closeAppService;

        public override bool ExecutionRequiresAuthentication => false;

        public override int Priority => 0;

        public override bool IsWhatsAppAllowed => true;

        public override bool IsWebJourney => false;

        public BlacklistedAccountAction(ICloseAppService closeAppService, ITranslationService translationService)
            : base(translationService)
        {
            _closeAppService = closeAppService;
        }

        public override bool CanHandle(MemberStatus memberStatus, SuspendedReason currentReason)
        {
            // Either check alone is enough, so a blacklisted reason matches whatever the status
            // is.
            return memberStatus == MemberStatus.Blacklisted || currentReason == SuspendedReason.Blacklisted;
        }
        
        public override Task ExecuteAsync()
        {
            // Closing runs synchronously; the completed task only satisfies the asynchronous
            // contract.
            _closeAppService.CloseApplication();
            return Task.CompletedTask;
        }
    }
}
