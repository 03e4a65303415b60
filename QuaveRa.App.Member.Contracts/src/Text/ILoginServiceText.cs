/*
 * Bundles a login dialog title and a no-connectivity message with the nested authentication
 * message set, all settable.
 */
namespace QuaveRa.App.Member.Contracts.Text
{
    public interface ILoginServiceText
    {
        string NoConnectivityDialogMessage { get; set; }

        string DialogTitle { get; set; }

        IAuthenticationServiceText AuthenticationServiceText { get; set; }
    }
}
