/*
 * Holds localized messages for lost connectivity, maintenance mode and rejected PIN or password
 * credentials, each marked as a resource string.
 */
using QuaveRa.App.Common.Attributes;

namespace QuaveRa.App.Member.Shared.Text
{
    public class AuthenticationServiceText : IAuthenticationServiceText
    {
        [ResourceString] public string NoConnectivityMessage { get; set; }
        [ResourceString] public string MaintenanceModeMessage { get; set; }
        [ResourceString] public string WrongCredentialsPinMessage { get; set; }
        [ResourceString] public string WrongCredentialsPasswordMessage { get; set; }
    }
}
