/*
 * Holds settable messages for authentication outcomes: no connectivity, maintenance mode, and
 * wrong credentials, split between PIN and password.
 */
namespace QuaveRa.App.Member.Contracts.Text
{
    public interface IAuthenticationServiceText
    {
        string NoConnectivityMessage { get; set; }

        string MaintenanceModeMessage { get; set; }

        string WrongCredentialsPinMessage { get; set; }

        string WrongCredentialsPasswordMessage { get; set; }
    }
}
