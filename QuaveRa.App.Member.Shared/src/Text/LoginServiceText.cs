/*
 * Texts for the login service: a dialog title and a connectivity message, plus the authentication
 * texts nested as a separate object.
 */
using QuaveRa.App.Common.Attributes;

namespace QuaveRa.App.Member.Shared.Text
{
    public class LoginServiceText : ILoginServiceText
    {
        [ResourceString(Key = "NoConnectivityMessage")] public string NoConnectivityDialogMessage { get; set; }
        [ResourceString(Key = "LoginDialogTitle")] public string DialogTitle { get; set; }

        /// <summary>
        /// Carries no resource attribute: it is a reference to another text object and stays null
        /// until assigned.
        /// </summary>
        public IAuthenticationServiceText AuthenticationServiceText { get; set; }
    }
}
