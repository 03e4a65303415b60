/*
 * Fallback blocked-member action for a member-requested suspension when neither a phone call nor
 * live chat is available: it closes the application.
 */
using System.Threading.Tasks;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.Helpers.Regex;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Services.Platform;
using QuaveRa.Api.Contracts.V2;

namespace QuaveRa.App.Member.Shared.Actions.MemberBlocked
{
    public class SuspendedAccountCloseAppAction : BlockedActionBase
    {
        private readonly ICloseAppService _closeAppService;
        private readonly IAppConfiguration _appConfiguration;
        private readonly IFeatureSwitchProvider _featureSwitchProvider;
        private readonly IRegexHelper _regexHelper;

        public override bool ExecutionRequiresAuthentication => false;

        public override bool IsWhatsAppAllowed => true;

        public override int Priority => 100;

        public override bool IsWebJourney => false;

        public SuspendedAccountCloseAppAction(ICloseAppService closeAppService, IAppConfiguration appConfiguration,
            ITranslationService translationService, IFeatureSwitchProvider featureSwitchProvider, IRegexHelper regexHelper) : base(translationService)
        {
            _closeAppService = closeAppService;
            _appConfiguration = appConfiguration;
            _featureSwitchProvider = featureSwitchProvider;
            _regexHelper = regexHelper;
        }

        /// <summary>
        /// For MemberRequested exactly one of the call, close-app and live chat actions matches,
        /// given the same helper result and switch value: a digit in the phone number selects the
        /// call, otherwise the live chat switch picks live chat when on and this action when off.
        /// </summary>
        public override bool CanHandle(MemberStatus membershipStatus, SuspendedReason currentReason)
        {
            return currentReason == SuspendedReason.MemberRequested &&
                   _regexHelper.ContainsAtLeastOneNumber(_appConfiguration.MemberServicesPhoneNumber) == false &&
                   _featureSwitchProvider.LiveChat.ShowMenuItem == false;
        }

        public override Task ExecuteAsync()
        {
            // Closes synchronously and returns a completed task, so awaiting callers continue at
            // once.
            _closeAppService.CloseApplication();
            return Task.CompletedTask;
        }
    }
}
