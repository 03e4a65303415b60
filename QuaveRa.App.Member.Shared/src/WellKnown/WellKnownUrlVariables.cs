/*
 * Variable names used in URLs; Locale, which is "ui_locales", is the only value that does not
 * match its field name.
 */
namespace QuaveRa.App.Member.Shared.WellKnown
{
    public static class WellKnownUrlVariables
    {
        public const string ChannelId = "channelId";

        public const string Email = "email";

        public const string GymId = "gymId";

        public const string Locale = "ui_locales";

        public const string Name = "name";

        public const string Redirect = "redirect";
        
        public const string Token = "token";
    }
}
