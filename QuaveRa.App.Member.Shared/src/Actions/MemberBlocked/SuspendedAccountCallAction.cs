/*
 * Blocked-member action for a member-requested suspension when the configured member services
 * phone number contains a digit: it starts a phone call to that number. It shares the
 * MemberRequested reason with the close-app and live chat actions, whose conditions exclude this
 * one.
 */
using System;
using System.Threading.Tasks;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Helpers.Regex;
using QuaveRa.App.Member.Shared.Helpers.System;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.Actions.MemberBlocked
{
    public class SuspendedAccountCallAction : BlockedActionBase
    {
        private readonly IEmailAndPhoneLauncher _emailAndPhoneLauncher;
        private readonly IAppConfiguration _appConfiguration;
        private readonly IRegexHelper _regexHelper;

        public override bool ExecutionRequiresAuthentication => false;

        public override bool IsWhatsAppAllowed => true;

        public override int Priority => 100;

        public override bool IsWebJourney => false;

        public SuspendedAccountCallAction(IEmailAndPhoneLauncher emailAndPhoneLauncher, IAppConfiguration appConfiguration,
            ITranslationService translationService, IRegexHelper regexHelper) : base(translationService)
        {
            _emailAndPhoneLauncher = emailAndPhoneLauncher;
            _appConfiguration = appConfiguration;
            _regexHelper = regexHelper;
        }

        public override bool CanHandle(MemberStatus memberStatus, SuspendedReason currentReason)
        {
            // Without a digit in the configured number, the close-app or live chat action matches
            // instead.
            return currentReason == SuspendedReason.MemberRequested &&
                   _regexHelper.ContainsAtLeastOneNumber(_appConfiguration.MemberServicesPhoneNumber);
        }

        public override Task ExecuteAsync()
        {
            // Only spaces are removed, e.g. "01 23 45" becomes tel:012345; dashes, brackets and
            // plus signs are kept.
            var formattedPhoneNumber = _appConfiguration.MemberServicesPhoneNumber.Replace(" ", "");
            return _emailAndPhoneLauncher.LaunchAsync(new Uri($"tel:{formattedPhoneNumber}"));
        }
    }
}
