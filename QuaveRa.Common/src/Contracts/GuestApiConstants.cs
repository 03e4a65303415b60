/*
 * Holds one string constant, named as the guest API salt phrase.
 */
namespace QuaveRa.Common.Contracts
{
    public static class GuestApiConstants
    {
        public const string GuestApiSaltPhrase = "<guest-api-salt-phrase>";
    }
}
