/*
 * Settable messages for no connectivity, maintenance mode, and a wrong PIN or a wrong password.
 */
namespace QuaveRa.App.Member.Shared.Text
{
    public interface IAuthenticationServiceText
    {
        string NoConnectivityMessage { get; set; }
        
        string MaintenanceModeMessage { get; set; }

        string WrongCredentialsPinMessage { get; set; }

        string WrongCredentialsPasswordMessage { get; set; }
    }
}
