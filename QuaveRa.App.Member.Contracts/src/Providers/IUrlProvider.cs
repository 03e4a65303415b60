/*
 * Groups the read-only addresses the app opens for membership, gyms, personal trainers, help
 * centre, shop, website and live chat.
 */
namespace QuaveRa.App.Member.Contracts.Providers
{
    /// <summary>
    /// Holds a number of helpful URLs so that we don't hard code them in several locations.
    /// </summary>
    public interface IUrlProvider
    {
        string ClassCancellationRulesUrl { get; }

        string MemberJoinUrl { get; }

        string MemberDashboardUrl { get; }

        string GymUrl { get; }

        string AuthRedirectUrl { get; }

        string BlogUrl { get; }

        string EquipmentUrl { get; }

        string MemberProfileUrl { get; }

        string MemberRejoinUrl { get; }

        string MemberBenefitsUrl { get; }

        string GymsUrl { get; }

        string PersonalTrainersUrl { get; }

        string ForgottenPinUrl { get; }

        string HelpCentreUrl { get; }

        string HelpCentreFreezingOrEndingUrl { get; }

        string FreeWorkoutsUrl { get; }

        string ShopUrl { get; }

        string ShopKeyFobUrl { get; }

        string WebsiteUrl { get; }

        string FreeThreeDayPassUrl { get; }

        /// <summary>
        /// IAppConfiguration also has a LiveChatServerUrl; the two are separate members on
        /// different interfaces, so nothing ties their values together.
        /// </summary>
        string LiveChatServerUrl { get; }
    }
}
