/*
 * Plain holder for a success flag, a reason value and two token strings, with no link enforced
 * between them.
 */
namespace QuaveRa.App.Member.Shared.Models.Authentication
{
    public class AuthenticationResponse
    {
        public bool IsSuccessful { get; set; }

        public AuthenticationResponseReason Reason { get; set; }

        public string AuthToken { get; set; }

        public string RefreshToken { get; set; }
    }
}
