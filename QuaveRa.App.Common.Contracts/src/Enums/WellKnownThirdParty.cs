/*
 * Names third-party services, most split into separate app and website entries; MessengerApp has
 * no website counterpart.
 */
namespace QuaveRa.App.Common.Contracts.Enums
{
    public enum WellKnownThirdParty
    {
        FacebookApp,
        FacebookWebsite,
        MessengerApp,
        TwitterApp,
        TwitterWebsite,
        InstagramApp,
        InstagramWebsite,
        WhatsAppApp,
        WhatsAppWebsite
    }
}
