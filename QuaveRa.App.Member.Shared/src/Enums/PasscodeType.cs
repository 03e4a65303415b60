/*
 * Passcode kinds: PIN or password; Pin is the default zero value.
 */
namespace QuaveRa.App.Member.Shared.Enums
{
    public enum PasscodeType
    {
        Pin,
        Password
    }
}
