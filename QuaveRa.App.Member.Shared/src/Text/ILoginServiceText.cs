/*
 * Login dialog title and no-connectivity message, with the authentication message set nested
 * inside.
 */
namespace QuaveRa.App.Member.Shared.Text
{
    public interface ILoginServiceText
    {
        string NoConnectivityDialogMessage { get; set; }

        string DialogTitle { get; set; }

        IAuthenticationServiceText AuthenticationServiceText { get; set; }
    }
}
