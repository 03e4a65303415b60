using System.Threading.Tasks;
using QuaveRa.Api.Contracts;
using QuaveRa.App.Member.Contracts.DataTransfer;
using QuaveRa.App.Member.Contracts.Text;

namespace QuaveRa.App.Member.Contracts.Services
{
    /// <summary>
    /// Describes the behavior of the service responsible for authenticating the user against the APIs.
    /// This service will be responsible for storing, refreshing and expiring the authentication token
    /// on the client.
    /// </summary>
    public interface IAuthenticationService
    {
        /// <summary>
        /// Returns a new <see cref="AuthenticationResponse"/> describing the result of the execution.
        /// </summary>
        /// <param name="emailAddress"><see cref="MemberData.Email"/>.</param>
        /// <param name="password">the member password.</param>
        /// <param name="messages">the translation interface to translate the messages against.</param>
        /// <returns>The response to the credentials vs the APIs or null if unavailable or offline operation.</returns>
        Task<AuthenticationResponse> AuthenticateAsync(string emailAddress,
            string password,
            IAuthenticationServiceText messages);
    }
}
