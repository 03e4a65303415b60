/*
 * Carries the outcome of an authentication attempt: a success flag, a message and a token.
 */
namespace QuaveRa.App.Member.Contracts.DataTransfer
{
    public class AuthenticationResponse
    {
        public bool IsSuccessful { get; set; }

        public string Message { get; set; }

        public string AuthToken { get; set; }
    }
}
