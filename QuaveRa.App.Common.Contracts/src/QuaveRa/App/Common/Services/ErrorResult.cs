/*
 * Lists the outcomes of handling an error; True is an alias with the same value as Handled.
 */
namespace QuaveRa.App.Common.Services
{
    public enum ErrorResult
    {
        Unhandled,
        Handled,
        LogoutRedirect,
        True = Handled
    }
}
