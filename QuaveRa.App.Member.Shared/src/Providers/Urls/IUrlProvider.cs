/*
 * Exposes twenty-one read-only string URL properties, one per destination, from authentication and
 * app store to help centre, live chat and shop.
 */
namespace QuaveRa.App.Member.Shared.Providers.Urls
{
    public interface IUrlProvider
    {
        string AccountCancelUrl { get; }
        string AppStoreUrl { get; }
        string AuthBaseUrl { get; }
        string AuthRedirectUrl { get; }
        string BlogUrl { get; }
        string EquipmentUrl { get; }
        string ForgottenPinUrl { get; }
        string FreezeSuccessfullyScheduledUrl { get; }
        /// <summary>
        /// GymUrl and GymsUrl are distinct properties differing by one letter, so pick the intended
        /// one.
        /// </summary>
        string GymUrl { get; }
        string GymsUrl { get; }
        string HelpCentreFreezingOrEndingUrl { get; }
        string HelpCentreUrl { get; }
        string LiveChatServerUrl { get; }
        string MemberBenefitsUrl { get; }
        string MemberDashboardUrl { get; }
        string MemberJoinUrl { get; }
        string MemberProfileUrl { get; }
        string PersonalTrainersUrl { get; }
        string RejoinCompletedUrl { get; }
        string ShopUrl { get; }
        string WebsiteUrl { get; }
    }
}
