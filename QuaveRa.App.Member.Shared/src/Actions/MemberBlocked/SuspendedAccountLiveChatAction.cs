/*
 * Blocked-member action for a member-requested suspension when the phone number has no digit and
 * the live chat menu switch is on: it builds a live chat URL and opens it through the embedded
 * browser callback. The URL comes either from the help client on the legacy path or from a server
 * URL template filled with the channel id and the member's name and email.
 */
using System.Linq;
using System.Threading.Tasks;
using QuaveRa.App.Common.Configs;
using QuaveRa.App.Common.Services;
using QuaveRa.App.Member.Shared.CachedClients;
using QuaveRa.App.Member.Shared.CachedClients.Contracts;
using QuaveRa.App.Member.Shared.Helpers.Regex;
using QuaveRa.App.Member.Shared.Helpers.Urls;
using QuaveRa.App.Member.Shared.Providers.FeatureSwitches;
using QuaveRa.App.Member.Shared.Providers.Urls;
using QuaveRa.Api.Contracts.V2;
using QuaveRa.App.Common.Contracts.Helpers;

namespace QuaveRa.App.Member.Shared.Actions.MemberBlocked
{
    public class SuspendedAccountLiveChatAction : BlockedActionBase
    {
        private readonly IAppConfiguration _appConfiguration;
        private readonly IFeatureSwitchProvider _featureSwitchProvider;
        private readonly IUrlProvider _urlProvider;
        private readonly IUrlHelper _urlHelper;
        private readonly ICachedHelpClient _helpClient;
        private readonly ICachedMemberClient _memberClient;
        private readonly IRegexHelper _regexHelper;

        public override bool ExecutionRequiresAuthentication => true;

        public override bool IsWhatsAppAllowed => true;

        public override int Priority => 100;

        /// <summary>
        /// False, unlike the base default of true.
        /// </summary>
        public override bool CanLogOutAfterExecution => false;

        public override bool IsWebJourney => false;

        public SuspendedAccountLiveChatAction(IAppConfiguration appConfiguration, 
            IFeatureSwitchProvider featureSwitchProvider, ITranslationService translationService,
            IUrlProvider urlProvider,
            IUrlHelper urlHelper,
            ICachedHelpClient helpClient, ICachedMemberClient memberClient, IRegexHelper regexHelper) : base(translationService)
        {
            _appConfiguration = appConfiguration;
            _featureSwitchProvider = featureSwitchProvider;
            _urlProvider = urlProvider;
            _urlHelper = urlHelper;
            _helpClient = helpClient;
            _memberClient = memberClient;
            _regexHelper = regexHelper;
        }

        public override bool CanHandle(MemberStatus membershipStatus, SuspendedReason currentReason)
        {
            return currentReason == SuspendedReason.MemberRequested &&
                   _regexHelper.ContainsAtLeastOneNumber(_appConfiguration.MemberServicesPhoneNumber) == false &&
                   _featureSwitchProvider.LiveChat.ShowMenuItem;
        }

        public override async Task ExecuteAsync()
        {
            var liveChatUrl = await GetLiveChatUrlAsync();
            // EmbeddedBrowserNavigation must be assigned beforehand; the URL is passed as is, even
            // when null.
            await EmbeddedBrowserNavigation.Invoke(liveChatUrl);
        }

        private async Task<string> GetLiveChatUrlAsync()
        {
            string liveChatUrl;

            if (_featureSwitchProvider.LiveChat.UseLegacySystem)
            {
                var liveChat = await _helpClient.GetLiveChatAsync();
                // A null response yields a null URL rather than an exception.
                liveChatUrl = liveChat?.Url;
            }
            else
            {
                var currentMember = await _memberClient.GetMemberDetailsAsync();

                // string.Join treats null parts as empty, so a missing last name gives "Sam " and
                // a missing member gives a single space.
                var fullName = string.Join(" ", new string[] { currentMember?.PersonalDetails?.FirstName, currentMember?.PersonalDetails?.LastName });
                var emailAddress = currentMember?.PersonalDetails?.ContactDetails?.EmailAddress;

                // The channel id, name and email are handed with the server URL template to the
                // URL helper, which produces the final URL; the email may be null here.
                liveChatUrl = _urlHelper.ResolveUrlTemplateVariables(_urlProvider.LiveChatServerUrl, new UrlTemplateVariables
                {
                    { "channelId", _appConfiguration.LiveChat.ChannelId},
                    { "name", fullName},
                    { "email", emailAddress }
                }
                );
            }

            return liveChatUrl;
        }
    }
}
