/*
 * Blocked-member action for a DisabledInduction suspension: it looks up the member's home gym and
 * opens a mail draft to the gym's contact address, or to the configured member services address,
 * showing a translated error dialog if that fails. Its email subject and dialog texts are
 * resource-string fields under the BlockedMemberPageText category.
 */
using QuaveRa.App.Common.Attributes;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Helpers.System;
using QuaveRa.App.Member.Shared.PopupDialog.Services;
using QuaveRa.Api.Contracts.V2;
using System.Threading.Tasks;

namespace QuaveRa.App.Member.Shared.Actions.MemberBlocked
{
    [ResourceClass(Category = "BlockedMemberPageText")]
    public class DisabledInductionAction : BlockedActionBase
    {
        private readonly IEmailAndPhoneLauncher _emailAndPhoneLauncher;
        private readonly ICachedGymsClient _gymsClient;
        private readonly ICachedMemberClient _memberClient;
        private readonly IPopupDialogService _popupDialogService;
        private readonly IAppConfiguration _appConfiguration;

        /// <summary>
        /// True here; ExecuteAsync reads member details through the member client.
        /// </summary>
        public override bool ExecutionRequiresAuthentication => true;
        public override bool IsWhatsAppAllowed => true;
        public override int Priority => 0;

        public override bool IsWebJourney => false;

        [ResourceString] private readonly string _disabledInductionErrorDialogMessage = null;
        [ResourceString] private readonly string _disabledInductionErrorDialogTitle = null;
        [ResourceString] private readonly string _disabledInductionEmailSubject = null;

        public DisabledInductionAction(IEmailAndPhoneLauncher emailAndPhoneLauncher,
                                       ICachedGymsClient gymsClient,
                                       ICachedMemberClient memberClient,
                                       IPopupDialogService popupDialogService,
                                       IAppConfiguration appConfiguration,
                                       ITranslationService translationService) : base(translationService)
        {
            _emailAndPhoneLauncher = emailAndPhoneLauncher;
            _gymsClient = gymsClient;
            _memberClient = memberClient;
            _popupDialogService = popupDialogService;
            _appConfiguration = appConfiguration;
        }

        public override bool CanHandle(MemberStatus memberStatus, SuspendedReason currentReason)
        {
            // Only the suspended reason is checked, so the member status plays no part.
            return currentReason == SuspendedReason.DisabledInduction;
        }

        public override async Task ExecuteAsync()
        {
            // Member details must come first because the gym lookup needs the home gym id;
            // failures in these two calls sit outside the try and reach the caller.
            var member = await _memberClient.GetMemberDetailsAsync();

            var gym = await _gymsClient.GetGymDetailsAsync(member.HomeGym.Id);
            // Declared before the try so the catch can put whichever address was resolved, or
            // null, into the error message.
            string emailAddress = null;

            try
            {
                // Only a null gym falls back to the configured address; a gym's own address is
                // trimmed before use.
                emailAddress = gym?.ContactInfo.EmailAddress.Trim() ?? _appConfiguration.MemberServicesEmailAddress;
                await _emailAndPhoneLauncher.LaunchAsync(new System.Uri($"mailto:{emailAddress}?subject={_disabledInductionEmailSubject}"));
            }
            catch (System.Exception)
            {
                // Any exception from resolving the address or launching the mail app ends here,
                // and the address is passed as format argument zero.
                await _popupDialogService.ErrorAsync(string.Format(_disabledInductionErrorDialogMessage, emailAddress), _disabledInductionErrorDialogTitle);
            }
        }
    }
}
